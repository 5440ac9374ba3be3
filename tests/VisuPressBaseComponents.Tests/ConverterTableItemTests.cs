/*
 * Checks that a converter table item's id is the CRC-32 of its name and that its two delegates
 * round-trip a value.
 */
using System;
using VisuPress.CoreTypes;
using Xunit;

namespace VisuPressBaseComponents.Tests
{
  public class ConverterTableItemTests
  {
    [Fact]
    public void IdIsCrc32OfNameAndConvertersRoundTrip()
    {
      var item = new ConverterTableItem("123456789", obj => BitConverter.GetBytes((int)obj), aBytes => BitConverter.ToInt32(aBytes, 0));

      Assert.Equal(0xCBF43926u, item.ItemId);
      Assert.Equal(42, item.ConvertToObject(item.ConvertToByteArray(42)));
    }
  }
}
