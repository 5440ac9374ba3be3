/*
 * Checks how CustomerShortInfo copies a patient model, turning Id and Version into text (12
 * becomes "12"), builds its resource links, and reads birthday texts in several formats into one
 * instant.
 */
using System;
using System.Globalization;
using VisuPress.CoreTypes;
using VisuPress.Models.MasterData.Human;
using Xunit;

namespace VisuPressBaseComponents.Tests
{
  public class CustomerShortInfoTests
  {
    [Fact]
    public void CopiesPatientFieldsAndLinksAskedResources()
    {
      var model = new HumanPatientDataModel() { AccountNumber = "A7", Birthday = new DateTime(1980, 5, 1), FamilyName = "Doe", GivenName = "Jane", Gender = 2, Id = 12, Version = 3 };

      // Links sit under the base address plus the account number. The details link is always
      // built, while the image and records links appear only when the two flags are true; the bare
      // instance uses the defaults, and those links stay null.
      var info = new CustomerShortInfo(model, "http://localhost/customers", true, true);
      var bare = new CustomerShortInfo(model, "http://localhost/customers");

      Assert.Equal(new object[] { "A7", new DateTime(1980, 5, 1), "Doe", "Jane", 2, "12", "3" },
                   new object[] { info.AccountNumber, info.Birthday, info.FamilyName, info.GivenName, info.Gender, info.Id, info.Version });
      Assert.Equal("http://localhost/customers/A7/masterdata", info.Links.Details);
      Assert.Equal("http://localhost/customers/A7/image", info.Links.Image);
      Assert.Equal("http://localhost/customers/A7/records", info.Links.Records);
      Assert.Equal("http://localhost/customers/A7/masterdata", bare.Links.Details);
      Assert.Null(bare.Links.Image);
      Assert.Null(bare.Links.Records);
    }

    /// <summary>
    /// Every /Date(ms)/ text gives the same instant whatever offset suffix it carries, and an ISO
    /// text with its own offset matches it too; -3600000 is one hour before the epoch.
    /// </summary>
    [Theory]
    [InlineData("/Date(325983600000)/", "1980-05-01T00:00:00+01:00")]
    [InlineData("/Date(325983600000+0100)/", "1980-05-01T00:00:00+01:00")]
    [InlineData("/Date(325983600000+0530)/", "1980-05-01T00:00:00+01:00")]
    [InlineData("/Date(325983600000-0500)/", "1980-05-01T00:00:00+01:00")]
    [InlineData("/Date(-3600000)/", "1969-12-31T23:00:00+00:00")]
    [InlineData("/Date(-3600000-0130)/", "1969-12-31T23:00:00+00:00")]
    [InlineData("1980-04-30T18:00:00-05:00", "1980-05-01T00:00:00+01:00")]
    public void BirthdayTextsOfOneInstantGiveOneDateTime(string strBirthday, string strInstant)
    {
      var info = new CustomerShortInfo("A7", strBirthday, "Doe", "Jane", 2, "12", "3", null);

      // Parsing with RoundtripKind turns the expected text into machine local time, and DateTime
      // equality compares ticks only, so Birthday must come out as that instant in local time.
      Assert.Equal(DateTime.Parse(strInstant, null, DateTimeStyles.RoundtripKind), info.Birthday);
    }
  }
}
