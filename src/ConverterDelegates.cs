namespace VisuPress.CoreTypes
{
  /// <summary>
  /// Turns an object into its bytes.
  /// </summary>
  public delegate byte[] ToByteArray(object obj);

  /// <summary>
  /// Turns bytes back into an object.
  /// </summary>
  public delegate object ToObject(byte[] aBytes);
}
