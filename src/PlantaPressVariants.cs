using System.ComponentModel;

namespace VisuPress.CoreTypes
{
  /// <summary>
  /// Insole variants; the values are the shoe size codes, -1 meaning not set.
  /// </summary>
  public enum PlantaPressVariants
  {
    Unknown = -1,
    [Description("35-36")] Size35_36 = 0,
    [Description("37-38")] Size37_38 = 1,
    [Description("39-40")] Size39_40 = 2,
    [Description("41-42")] Size41_42 = 3,
    [Description("43-44")] Size43_44 = 4,
    [Description("45-46")] Size45_46 = 5,
    [Description("47-48")] Size47_48 = 6
  }
}
