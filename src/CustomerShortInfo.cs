/*
 * Builds a compact customer summary with resource links, either from a full patient model or from
 * separate field values. The model constructor copies the identity fields and builds link paths
 * from a base URL and the account number. The field constructor parses the birthday text and
 * accepts both a "/Date(ms±hhmm)/" form and ordinary date text.
 */
using VisuPress.Models.MasterData.Human;
using System;
using System.Linq;

namespace VisuPress.CoreTypes
{
  public class CustomerShortInfoLinks
  {
    public string Details { get; set; }
    public string Image { get; set; }
    public string Records { get; set; }
  }

  public class CustomerShortInfo
  {
    public CustomerShortInfo()
    {
    }

    /// <summary>
    /// Details is always set, while Image and Records stay null unless their flag is true. With
    /// base "base" and account "A1", Details becomes "base/A1/masterdata".
    /// </summary>
    public CustomerShortInfo(HumanPatientDataModel fullInfo, string linkBaseUrl, bool hasImage = false, bool hasRecords = false)
    {
      AccountNumber = fullInfo.AccountNumber;
      Birthday = fullInfo.Birthday;
      FamilyName = fullInfo.FamilyName;
      GivenName = fullInfo.GivenName;
      Gender = fullInfo.Gender;
      Id = fullInfo.Id.ToString();
      Version = fullInfo.Version.ToString();
      string strDetails = linkBaseUrl + "/" + fullInfo.AccountNumber + "/masterdata";
      string strImage = null;
      string strRecords = null;
      if (hasImage) {
        strImage = linkBaseUrl + "/" + fullInfo.AccountNumber + "/image";
      }
      if (hasRecords) {
        strRecords = linkBaseUrl + "/" + fullInfo.AccountNumber + "/records";
      }
      Links = new CustomerShortInfoLinks() { Details = strDetails, Image = strImage, Records = strRecords };
    }

    /// <summary>
    /// Birthday arrives as text here and goes through ConvertStringToDateTime, which a subclass can
    /// override.
    /// </summary>
    public CustomerShortInfo(string accountNumber, string birthday, string familyName, string givenName, int gender, string id, string version, CustomerShortInfoLinks links)
    {
      AccountNumber = accountNumber;
      Birthday = ConvertStringToDateTime(birthday);
      FamilyName = familyName;
      GivenName = givenName;
      Gender = gender;
      Id = id;
      Version = version;
      Links = links;
    }
    public string AccountNumber { get; set; }
    public DateTime Birthday { get; set; }
    public string FamilyName { get; set; }
    public string GivenName { get; set; }
    public int Gender { get; set; }
    public string Id { get; set; }
    public string Version { get; set; }
    public CustomerShortInfoLinks Links { get; set; }

    protected virtual DateTime ConvertStringToDateTime(string strDateTime)
    {
      DateTime resultDate;

      if (strDateTime.Contains("/Date")) {
        string strAux = strDateTime.Replace("/Date(", "").Replace(")/", "");

        // A missing '+' is treated as a negative offset even when no '-' follows either. For
        // "/Date(1500000000000)/", nPos stays -1, the offset stays zero, and negating it changes
        // nothing.
        int nPos = strAux.IndexOf("+");
        bool bNegative = false;   // Used of UTC Offset value is negative e.g. UTC-01:00
        if (nPos == -1) {
          int nPosAux = strAux.LastIndexOf("-");
          bNegative = true;
          // Position 0 is excluded so that a leading minus on a pre-1970 millisecond count is not
          // taken as the offset sign.
          if (nPosAux > 0) {
            nPos = nPosAux;
          }
        }

        // NOTE: strUTCOffsetHours and strUTCOffsetMinutes are both taken together into a TimeSpan value!
        // E.g. if strUTCOffsetHours is 5
        // and strUTCOffsetMinutes is 30
        // the TimeSpan value will be 5h 30min!!!

        string strUTCOffsetHours = "00";
        string strUTCOffsetMinutes = "00";
        if (nPos != -1) {
          // The two digits after the sign are hours and the rest are minutes, so "+0530" gives
          // hours "05" and minutes "30". Fewer than two digits after the sign makes Substring
          // throw.
          strUTCOffsetHours = strAux.Substring(nPos + 1, 2);
          strUTCOffsetMinutes = strAux.Substring(nPos + 1 + 2);
          strAux = strAux.Substring(0, nPos);
        }
        TimeSpan utcOffset = TimeSpan.FromHours(Double.Parse(strUTCOffsetHours)) + TimeSpan.FromMinutes(Double.Parse(strUTCOffsetMinutes));
        if (bNegative) {
          // For "-0100" both parts are negated, which gives an offset of minus one hour.
          utcOffset = TimeSpan.FromHours((Double.Parse(strUTCOffsetHours) * -1)) + TimeSpan.FromMinutes((Double.Parse(strUTCOffsetMinutes) * -1));
        }

        // The milliseconds give the instant in UTC; the offset only tells the zone it is shown in.
        var date = DateTimeOffset.FromUnixTimeMilliseconds(Int64.Parse(strAux)).ToOffset(utcOffset);
        strDateTime = date.ToString("O");
        resultDate = DateTime.Parse(strDateTime, null, System.Globalization.DateTimeStyles.RoundtripKind);
      } else {
        // Any other text, such as an ISO 8601 string, is parsed directly. A null birthday already
        // throws at Contains.
        resultDate = DateTime.Parse(strDateTime, null, System.Globalization.DateTimeStyles.RoundtripKind);
      }
      return resultDate;
    }
  }
}
