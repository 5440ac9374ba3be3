/*
 * Pairs a name with two conversion delegates and derives a numeric id from the name as the CRC-32
 * of its ASCII bytes.
 */
using System.Text;

namespace VisuPress.CoreTypes
{
  public class ConverterTableItem
  {
    public ConverterTableItem(string strItemName, ToByteArray convertToByteArray, ToObject convertToObject)
    {
      ItemName = strItemName;
      // Equal names give equal ids, and ASCIIEncoding turns non-ASCII characters into '?', so
      // names that differ only in those characters also get the same id.
      ItemId = Force.Crc32.Crc32Algorithm.Compute( StringToByteArray(ItemName) );
      ConvertToByteArray = convertToByteArray;
      ConvertToObject = convertToObject;
    }

    public string ItemName { get { return m_ItemName; } protected set { m_ItemName = value; } }
    private string m_ItemName;

    public uint ItemId { get { return m_ItemId; } protected set { m_ItemId = value; } }
    private uint m_ItemId;

    public ToByteArray ConvertToByteArray;
    public ToObject ConvertToObject;

    private byte[] StringToByteArray(string strInput)
    {
      return new ASCIIEncoding().GetBytes(strInput);
    }
  }
}
