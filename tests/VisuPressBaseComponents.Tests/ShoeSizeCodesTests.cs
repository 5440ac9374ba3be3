/*
 * Checks how ShoeSizeCodes reads a left/right text into two codes, numbered as in
 * PlantaPressVariants, writes the text back, and raises change events.
 */
using System.Collections.Generic;
using System.ComponentModel;
using VisuPress.CoreTypes;
using Xunit;

namespace VisuPressBaseComponents.Tests
{
  public class ShoeSizeCodesTests
  {
    [Fact]
    public void ReadsTextIntoCodesAndNotifies()
    {
      var codes = new ShoeSizeCodes();
      var aChanged = new List<string>();
      Assert.IsAssignableFrom<INotifyPropertyChanged>(codes).PropertyChanged += (sender, e) => aChanged.Add(e.PropertyName);

      codes.ShoeSizeCodesText = "37-38/41-42";

      Assert.Equal(new[] { 1, 3 }, new[] { codes.ShoeSizeCodeLeft, codes.ShoeSizeCodeRight });
      Assert.Equal("37-38/41-42", codes.ShoeSizeCodesText);
      // One text assignment raises five events in this order: each code's own name followed by the
      // text's, then the text's once more.
      Assert.Equal(new[] { "ShoeSizeCodeLeft", "ShoeSizeCodesText", "ShoeSizeCodeRight", "ShoeSizeCodesText", "ShoeSizeCodesText" }, aChanged);
    }

    /// <summary>
    /// A bare number is taken as the code itself, and a single part serves both sides. An
    /// unreadable part gives -1, and the text then shows the other side twice. Codes with no
    /// variant are written back as digits.
    /// </summary>
    [Theory]
    [InlineData("37-38/5", 1, 5, "37-38/45-46")]
    [InlineData("39-40", 2, 2, "39-40/39-40")]
    [InlineData("size/41-42", -1, 3, "41-42/41-42")]
    [InlineData("", -1, -1, "")]
    [InlineData("99/1", 99, 1, "99/1")]
    [InlineData("99", 99, 99, "99/99")]
    public void TextRules(string strText, int nLeft, int nRight, string strBack)
    {
      var codes = new ShoeSizeCodes(strText);

      Assert.Equal(new[] { nLeft, nRight }, new[] { codes.ShoeSizeCodeLeft, codes.ShoeSizeCodeRight });
      Assert.Equal(strBack, codes.ShoeSizeCodesText);
    }
  }
}
