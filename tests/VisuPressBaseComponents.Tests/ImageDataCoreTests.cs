/*
 * Exercises ImageDataCore against real encoded images: loading from a file or a stream, failing on
 * a missing file, Base64 decoding and storing, account-bound copying, and data contract
 * serialization. Each test instance works in its own fresh temporary folder, which Dispose
 * deletes. Images are made on the fly as 3 by 2 bitmaps encoded in the requested format, so the
 * expected sizes are always 3 and 2.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using VisuPress.CoreTypes;
using Xunit;

namespace VisuPressBaseComponents.Tests
{
  public class ImageDataCoreTests : IDisposable
  {
    /// <summary>
    /// A new Guid per instance keeps the folders apart, since xUnit builds one class instance per
    /// test.
    /// </summary>
    private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

    public ImageDataCoreTests()
    {
      Directory.CreateDirectory(m_strFolder);
    }

    public void Dispose()
    {
      // The recursive delete removes every file the test wrote.
      Directory.Delete(m_strFolder, true);
    }

    private static byte[] MakeImage(ImageFormat format)
    {
      using (var bmp = new Bitmap(3, 2))
      using (var ms = new MemoryStream()) {
        bmp.SetPixel(1, 1, Color.Red);
        bmp.Save(ms, format);
        return ms.ToArray();
      }
    }

    private string MakeFile(string strName, ImageFormat format)
    {
      string strPath = Path.Combine(m_strFolder, strName);
      File.WriteAllBytes(strPath, MakeImage(format));
      return strPath;
    }

    [Fact]
    public void LoadsFileWithFormatSizeAndBytes()
    {
      string strPath = MakeFile("picture.png", ImageFormat.Png);

      var image = new ImageDataCore(strPath);

      Assert.Equal("PNG", image.ImageFormat);
      Assert.Equal(3, image.ImageWidth);
      Assert.Equal(2, image.ImageHeight);
      Assert.Equal(File.ReadAllBytes(strPath), image.ImageBytes);
      Assert.Equal(Convert.ToBase64String(image.ImageBytes), image.Base64Image);
      Assert.Equal("GIF", new ImageDataCore(MakeFile("picture.gif", ImageFormat.Gif)).ImageFormat);
    }

    /// <summary>
    /// Collects all trace output into one string, so a test can search it for the logged message
    /// and exception text.
    /// </summary>
    private class ListTraceListener : TraceListener
    {
      public string Text = "";
      public override void Write(string strMessage) { lock (this) { Text += strMessage; } }
      public override void WriteLine(string strMessage) { Write(strMessage + "\n"); }
    }

    [Fact]
    public void MissingFileLeavesFieldsEmptyAndLogs()
    {
      string strPath = Path.Combine(m_strFolder, "missing.png");
      var listener = new ListTraceListener();
      Trace.Listeners.Add(listener);
      ImageDataCore image;
      try {
        image = new ImageDataCore(strPath);
      } finally {
        // Removing the listener in finally keeps it off the process-wide Trace.Listeners
        // collection, even if the constructor throws.
        Trace.Listeners.Remove(listener);
      }

      Assert.Null(image.ImageBytes);
      Assert.Null(image.Base64Image);
      Assert.Null(image.ImageFormat);
      Assert.Equal(0, image.ImageWidth + image.ImageHeight);
      Assert.Contains(String.Format("InitFromImageFile({0}) failed!", strPath), listener.Text);
      // The exception is logged whole, so its type name appears in the text.
      Assert.Contains("FileNotFoundException", listener.Text);
    }

    [Fact]
    public void LoadsStreamAndLeavesOtherFormatsEmpty()
    {
      byte[] aPng = MakeImage(ImageFormat.Png);

      var image = new ImageDataCore(new MemoryStream(aPng));
      var gif = new ImageDataCore(new MemoryStream(MakeImage(ImageFormat.Gif)));

      Assert.Equal("PNG", image.ImageFormat);
      Assert.Equal(3, image.ImageWidth);
      Assert.Equal(2, image.ImageHeight);
      Assert.Equal(aPng, image.ImageBytes);
      // Loading from a file names a GIF, but loading from a stream names only PNG. Other formats
      // are left as an empty string, while the size is still read.
      Assert.Equal("", gif.ImageFormat);
      Assert.Equal(3, gif.ImageWidth);
    }

    [Fact]
    public void DecodesBase64StoresFileAndCopiesWithinAccountOnly()
    {
      byte[] aPng = MakeImage(ImageFormat.Png);
      var image = new ImageDataCore() { AccountNumber = "A7", Base64Image = Convert.ToBase64String(aPng), ImageFormat = "PNG" };
      string strPath = Path.Combine(m_strFolder, "stored.png");

      Assert.Equal(aPng, image.CreateImageBytesFromBase64());
      Assert.True(image.StoreAsImageFile(strPath));
      var stored = new ImageDataCore(strPath);
      Assert.Equal(new[] { 3, 2 }, new[] { stored.ImageWidth, stored.ImageHeight });

      var same = new ImageDataCore() { AccountNumber = "A7" };
      image.CopyTo(same);
      Assert.Equal(aPng, same.ImageBytes);
      // CopyTo hands over a fresh array rather than the same one. It refuses a target with another
      // account number by throwing exactly System.Exception, which Assert.Throws requires rather
      // than a derived type.
      Assert.NotSame(image.ImageBytes, same.ImageBytes);
      Assert.Throws<Exception>(() => image.CopyTo(new ImageDataCore() { AccountNumber = "B8" }));
    }

    [Fact]
    public void DataContractRoundTripKeepsImageMembers()
    {
      var image = new ImageDataCore(new MemoryStream(MakeImage(ImageFormat.Png))) { AccountNumber = "A7" };
      var serializer = new DataContractSerializer(typeof(ImageDataCore));
      var ms = new MemoryStream();

      serializer.WriteObject(ms, image);
      ms.Position = 0;
      var copy = (ImageDataCore)serializer.ReadObject(ms);

      Assert.Equal(image.Version, copy.Version);
      Assert.Equal(image.Base64Image, copy.Base64Image);
      Assert.Equal(image.ImageBytes, copy.ImageBytes);
      Assert.Equal("PNG", copy.ImageFormat);
      Assert.Equal(new[] { 3, 2 }, new[] { copy.ImageWidth, copy.ImageHeight });
      // AccountNumber is left out of the data contract, so it comes back null, and it is the
      // single name PropertiesToIgnoreForWebAPI reports.
      Assert.Null(copy.AccountNumber);
      Assert.Equal(new[] { "AccountNumber" }, image.PropertiesToIgnoreForWebAPI());
    }
  }
}
