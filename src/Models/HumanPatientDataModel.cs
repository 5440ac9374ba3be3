using System;

namespace VisuPress.Models.MasterData.Human
{
  /// <summary>
  /// Master data of a human patient, as far as CustomerShortInfo reads it.
  /// </summary>
  public class HumanPatientDataModel
  {
    public string AccountNumber { get; set; }
    public DateTime Birthday { get; set; }
    public string FamilyName { get; set; }
    public string GivenName { get; set; }
    public int Gender { get; set; }
    public int Id { get; set; }
    public int Version { get; set; }
  }
}
