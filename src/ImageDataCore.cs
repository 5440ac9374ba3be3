/*
 * Holds one image both as raw bytes and as a Base64 string, together with its format label and
 * pixel size, for data-contract serialization. It can be filled from a file or a memory stream,
 * rebuild its bytes from the Base64 text, write itself out as an image file, and copy itself into
 * another instance with the same account number. Load and decode failures are logged and reported
 * as a false or null result rather than thrown. Only CopyTo throws, and only when the account
 * numbers differ.
 */
using System;
using System.Security.Cryptography;
using System.Drawing;
using System.Runtime.Serialization;
using System.IO;
using System.Drawing.Imaging;
using VisuPress.Logging;

namespace VisuPress.CoreTypes
{
  [DataContract]
  public class ImageDataCore
  {
    public ImageDataCore()
    {
      // The version comes from the application settings at construction, and afterwards only
      // CopyTo or deserialization change it.
      m_Version = VisuPressBaseComponents.Properties.Settings.Default.ImageDataVersion;
      ImageBytes = null;
      Base64Image = null;
      ImageFormat = null;
      ImageHeight = 0;
      ImageWidth = 0;
    }

    public ImageDataCore(string imageFilePath)
    {
      m_Version = VisuPressBaseComponents.Properties.Settings.Default.ImageDataVersion;
      // On a failed load every image field is reset, so a caller can test ImageBytes for null to
      // see whether the path was usable.
      if (!InitFromImageFile(imageFilePath)) {
        ImageBytes = null;
        Base64Image = null;
        ImageFormat = null;
        ImageHeight = 0;
        ImageWidth = 0;
      }
    }

    public ImageDataCore(MemoryStream imageStream)
    {
      m_Version = VisuPressBaseComponents.Properties.Settings.Default.ImageDataVersion;
      if (!InitFromStream(imageStream)) {
        ImageBytes = null;
        Base64Image = null;
        ImageFormat = null;
        ImageHeight = 0;
        ImageWidth = 0;
      }
    }

    public void CopyTo(ImageDataCore other)
    {
      // The target must already carry the same account number, and two null account numbers also
      // count as matching.
      if (other.AccountNumber != AccountNumber) {
        throw new Exception("Relation key 'Accountnumber' does not match!");
      }

      other.AccountNumber = AccountNumber;
      other.m_Version = Version;
      // An empty byte array is refilled from Base64 first, which also sets ImageBytes on this
      // instance. If that decode fails, the target keeps whatever bytes it already had.
      if (ImageBytes == null || ImageBytes.Length == 0) {
        CreateImageBytesFromBase64();
      }
      if (ImageBytes != null && ImageBytes.Length != 0) {
        // The bytes are copied into a new array so the two instances do not share one buffer.
        other.ImageBytes = new byte[ImageBytes.Length];
        ImageBytes.CopyTo(other.ImageBytes, 0);
      }
      other.Base64Image = Base64Image;
      other.ImageFormat = ImageFormat;
      other.ImageHeight = ImageHeight;
      other.ImageWidth = ImageWidth;
    }

    public double Version { get { return m_Version; } }
    [DataMember(Name = "Version")]
    protected double m_Version;

    /// <summary>
    /// Contains the binary of the image file as Base64-String.
    /// </summary>
    [DataMember(Name = "Base64Image")]
    public string Base64Image { get; set; }

    /// <summary>
    /// Contains the image as byte array.
    /// </summary>
    [DataMember(Name = "ImageBytes")]
    public byte[] ImageBytes { get; set; }

    /// <summary>
    /// Contains the image format of the image contained in this class (e.g. "JPG").
    /// </summary>
    [DataMember(Name = "ImageFormat")]
    public string ImageFormat { get; set; }

    /// <summary>
    /// Contains the height in pixels of the image file.
    /// </summary>
    [DataMember(Name = "ImageHeight")]
    public int ImageHeight { get; set; }

    /// <summary>
    /// Contains the width in pixels of the image file.
    /// </summary>
    [DataMember(Name = "ImageWidth")]
    public int ImageWidth { get; set; }

    /// <summary>
    /// Checks if file exists and possibly loads it into class.
    /// </summary>
    /// <param name="strImageFilepath"></param>
    /// <returns></returns>
    public bool InitFromImageFile(string strImageFilepath)
    {
      if (strImageFilepath == null || strImageFilepath == "") {
        return false;
      }
      try {
        // The upper-cased extension without its dot is the default label, so "photo.gif" becomes
        // "GIF". The branches below only normalise JPG, JPEG, PNG and BMP.
        string strImageFormat = System.IO.Path.GetExtension(strImageFilepath).ToUpper().TrimStart(new char[] { '.' });
        int imageWidth = 0;
        int imageHeight = 0;
        // The file is opened as an image only to read its width and height, and it is closed
        // before ReadAllBytes reads it a second time. A file that System.Drawing cannot decode
        // throws here and ends in the catch.
        using (System.Drawing.Image img = System.Drawing.Image.FromFile(strImageFilepath))
        using (Bitmap bmp = new Bitmap(img)) {
          imageWidth = bmp.Width;
          imageHeight = bmp.Height;
        }
        byte[] imageBytes = System.IO.File.ReadAllBytes(strImageFilepath);
        string strBase64Data = Convert.ToBase64String(imageBytes);

        // Special handling mostly due to JPEG being called JPG here!
        if (System.IO.Path.GetExtension(strImageFilepath).ToLower() == ".jpg" || System.IO.Path.GetExtension(strImageFilepath).ToLower() == ".jpeg") {
          strImageFormat = "JPG";
        } else if (System.IO.Path.GetExtension(strImageFilepath).ToLower() == ".png") {
          strImageFormat = "PNG";
        } else if (System.IO.Path.GetExtension(strImageFilepath).ToLower() == ".bmp") {
          strImageFormat = "BMP";
        }
        // Fields are assigned only after every step has succeeded, so a failure leaves the
        // previous contents untouched.
        ImageBytes = new byte[imageBytes.Length];
        imageBytes.CopyTo(ImageBytes, 0);
        Base64Image = strBase64Data;
        ImageFormat = strImageFormat;
        ImageWidth = imageWidth;
        ImageHeight = imageHeight;

        return true;
      } catch (Exception ex) {
        Logger.LogException(String.Format("InitFromImageFile({0}) failed!", strImageFilepath), ex);
      }
      return false;
    }

    public bool InitFromStream(MemoryStream imageStream)
    {
      if (imageStream == null) {
        return false;
      }
      try {
        int imageWidth = 0;
        int imageHeight = 0;
        string strImageFormat = "";
        byte[] imageBytes = null;
        string strBase64Data = null;

        using (System.Drawing.Image imageFromStream = System.Drawing.Image.FromStream(imageStream)) {
          imageWidth = imageFromStream.Width;
          imageHeight = imageFromStream.Height;
          // Only JPEG, PNG and BMP get a label, and any other raw format leaves ImageFormat as an
          // empty string.
          if (imageFromStream.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Jpeg)) {
            strImageFormat = "JPG";
          } else if (imageFromStream.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Png)) {
            strImageFormat = "PNG";
          } else if (imageFromStream.RawFormat.Equals(System.Drawing.Imaging.ImageFormat.Bmp)) {
            strImageFormat = "BMP";
          }
          // ToArray returns the whole stream content regardless of the current position.
          imageBytes = imageStream.ToArray();
          strBase64Data = Convert.ToBase64String(imageBytes);
        }
        ImageBytes = new byte[imageBytes.Length];
        imageBytes.CopyTo(ImageBytes, 0);
        Base64Image = strBase64Data;
        ImageFormat = strImageFormat;
        ImageWidth = imageWidth;
        ImageHeight = imageHeight;

        return true;
      } catch (Exception ex) {
        Logger.LogException("InitFromStream() failed!", ex);
      }
      return false;
    }

    /// <summary>
    /// Will convert the Base64-String (if present) into a byte array. 
    /// </summary>
    /// <returns></returns>
    public byte[] CreateImageBytesFromBase64()
    {
      // Missing Base64 text returns null and leaves ImageBytes as it was. Malformed text is logged
      // in the catch, also returns null, and likewise leaves ImageBytes unchanged.
      if (Base64Image == null || Base64Image == "") {
        return null;
      }

      byte[] imageBytes = null;

      try {
        // Try to interpret the Base64 image data...
        if (Base64Image != null && Base64Image != "") {
          imageBytes = Convert.FromBase64String(Base64Image);
          ImageBytes = new byte[imageBytes.Length];
          imageBytes.CopyTo(ImageBytes, 0);
        }
      } catch (Exception ex) {
        Logger.LogException("CreateImageBytesFromBase64() failed!", ex);
      }
      return imageBytes;
    }

    /// <summary>
    /// Stores imagebytes as image file.
    /// </summary>
    /// <param name="strImageFilepath"></param>
    /// <returns></returns>
    public bool StoreAsImageFile(string strImageFilepath)
    {
      if (strImageFilepath == null || strImageFilepath == "") {
        return false;
      }

      // At least one source is required: either bytes or non-empty Base64 text.
      if (Base64Image == null || Base64Image == "") {
        if (ImageBytes == null) {
          return false;
        }
      }

      try {
        // Convert the Base64 UUEncoded input into binary output.
        byte[] tempArray = ImageBytes;
        // ImageBytes wins when both are present, so Base64Image is decoded only when there are no
        // bytes. An empty byte array is still used and then fails in FromStream.
        if (tempArray == null && Base64Image != null && Base64Image != "") {
          tempArray = Convert.FromBase64String(Base64Image);
        }
        using (MemoryStream ms = new MemoryStream(tempArray)) {
          using (System.Drawing.Image img = System.Drawing.Image.FromStream(ms)) {
            // ImageFormat is not consulted when saving.
            img.Save(strImageFilepath);
          }
        }
        // Check the returncode.
        if (System.IO.File.Exists(strImageFilepath)) {
          return true;
        }
      } catch (Exception ex) {
        Logger.LogException(String.Format("SaveAsImageFile({0}) failed!", strImageFilepath), ex);
      }
      return false;
    }

    public virtual string AccountNumber { get; set; }

    /// <summary>
    /// Names a property for the Web API layer to skip, and AccountNumber also carries no DataMember
    /// attribute.
    /// </summary>
    public string[] PropertiesToIgnoreForWebAPI()
    {
      return new string[] {"AccountNumber" };
    }
  }
}
