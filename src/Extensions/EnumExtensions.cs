using System;
using System.ComponentModel;
using System.Reflection;

namespace VisuPress.Extensions
{
  public static class EnumExtensions
  {
    /// <summary>
    /// The value's [Description] text, or its name where it has none; a value that names no member
    /// throws.
    /// </summary>
    public static string Stringified(this Enum value)
    {
      FieldInfo fieldInfo = value.GetType().GetField(Enum.GetName(value.GetType(), value));
      DescriptionAttribute descriptionAttribute = fieldInfo.GetCustomAttribute<DescriptionAttribute>();
      return descriptionAttribute != null ? descriptionAttribute.Description : fieldInfo.Name;
    }
  }
}
