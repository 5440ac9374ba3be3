/*
 * Pins the default values: every BaseConstants switch is off, the tara offset is zero, and a new
 * ImageDataCore starts at version 1.0.
 */
using VisuPress.CoreTypes;
using Xunit;

namespace VisuPressBaseComponents.Tests
{
  public class SettingsTests
  {
    [Fact]
    public void BaseConstantsAndImageVersionCarryTheDefaults()
    {
      Assert.False(BaseConstants.CompressBinaryRecords);
      Assert.False(BaseConstants.UseCRC32ForTransactions);
      Assert.False(BaseConstants.CommunicationIsBigEndian);
      Assert.False(BaseConstants.SerializeRecordsAsBinary);
      Assert.Equal(0f, BaseConstants.TaraValuesOffset);
      Assert.Equal(1.0, new ImageDataCore().Version);
    }
  }
}
