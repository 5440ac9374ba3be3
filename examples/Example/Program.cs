/*
 * Command-line demo that loads an image file and parses a shoe size text, then prints what each
 * one yields. The shoe size output is printed even when the image fails to load.
 */
using System;
using VisuPress.CoreTypes;

namespace Example
{
  /// <summary>
  /// Loads an image file and reads a "left/right" shoe sizes text: Example.exe picture.png "37-38/41-42"
  /// </summary>
  public static class Program
  {
    public static int Main(string[] args)
    {
      if (args.Length < 2) {
        Console.WriteLine("Usage: Example.exe <image file> <left/right shoe sizes>");
        return 1;
      }

      // A failed load is logged through Trace and leaves ImageBytes null, so the null check below
      // is the only failure signal here.
      ImageDataCore image = new ImageDataCore(args[0]);
      if (image.ImageBytes == null) {
        Console.WriteLine("Could not load the image file {0}.", args[0]);
      } else {
        Console.WriteLine("Image: {0}, {1} x {2} pixels, {3} bytes", image.ImageFormat, image.ImageWidth, image.ImageHeight, image.ImageBytes.Length);
      }

      ShoeSizeCodes shoeSizes = new ShoeSizeCodes(args[1]);
      Console.WriteLine("Shoe size codes: left {0}, right {1}, text \"{2}\"", shoeSizes.ShoeSizeCodeLeft, shoeSizes.ShoeSizeCodeRight, shoeSizes.ShoeSizeCodesText);
      return 0;
    }
  }
}
