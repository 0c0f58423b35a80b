/*
 * Tests Page round trips. TryParse turns a modem reply line into a page of the given modem type,
 * Data reads a field by its property name, and ToString writes the page back as a request numbered
 * one higher. The cases show which trailing fields a write drops, that missing fields read as
 * empty, and that lines of the wrong shape are refused.
 */
using ModCom;
using ModCom.Pages;

namespace GsmConfigurator.Tests;

public class PageTests
{
    [Theory]
    [InlineData(ModemType.G3, "###!0!21!1!192.0.2.10!5000!5!1001!gdata!gpass!internet!60,30!23!3.1.4!\r\n",
        "SoftwareVersion", "3.1.4", "###!1!21!1!192.0.2.10!5000!5!1001!gdata!gpass!internet!60,30!")]
    [InlineData(ModemType.G4, "###!0!21!1!192.0.2.10!5000!5!1001!gdata!gpass!internet!60,30!23!8970101!4.2.7!",
        "Iccid", "8970101", "###!1!21!1!192.0.2.10!5000!5!1001!gdata!gpass!internet!60,30!")]
    [InlineData(ModemType.G4, "###!2!1!9600,7,E,2!115200!+79000000000!1!1-10!es!ftpuser!ftppass!30!3!60!",
        "MeterParity", "E", "###!3!1!9600,7,E,2!115200!+79000000000!1!1-10!es!ftpuser!ftppass!30!3!60!")]
    [InlineData(ModemType.G4, "###!4!OS 2.0.1!860000000000001!24!", "Imei", "860000000000001", "###!5!!!24!")]
    [InlineData(ModemType.G3, "###!6!100!3000!50!1!0000!192.0.2.20!1883!meters/data!",
        "MqttTopic", "meters/data", "###!7!100!3000!50!1!0000!192.0.2.20!1883!meters/data!")]
    [InlineData(ModemType.G4, "###!6!100!3000!50!1!0000!3!1!", "NetworkStatus", "1", "###!7!100!3000!50!1!0000!3!")]
    [InlineData(ModemType.G7, "###!8!1!0!192.0.2.2!5002!192.0.2.3!5003!192.0.2.4!5004!192.0.2.5!5005!2!",
        "CurrentConnections", "2", "###!9!1!0!192.0.2.2!5002!192.0.2.3!5003!192.0.2.4!5004!192.0.2.5!5005!")]
    [InlineData(ModemType.G4, "###!8!1!0!192.0.2.2!5002!", "IpAddress3", "", "###!9!1!0!192.0.2.2!5002!!!!!!!")]
    [InlineData(ModemType.G4, "###!10!admin!user!+7901!+7902!+7903!", "AllowedSim3", "+7903", "###!11!admin!user!+7901!+7902!+7903!")]
    [InlineData(ModemType.G4, "###!10!admin!user!", "AllowedSim1", "", "###!11!admin!user!!!!")]
    [InlineData(ModemType.G4, "###!10!admin!user!+7901!+7902!!", "AllowedSim1", "+7901", "###!11!admin!user!+7901!+7902!!")]
    [InlineData(ModemType.G4, "###!0!21!1!192.0.2.10!5000!5!1001!gdata!gpass!internet!60,30!23!8970101!!\r\n",
        "Iccid", "8970101", "###!1!21!1!192.0.2.10!5000!5!1001!gdata!gpass!internet!60,30!")]
    [InlineData(ModemType.G4, "###!12!l2!p2!a2!l3!p3!a3!l4!p4!a4!l5!p5!a5!l6!p6!a6!internet!",
        "CurrentApn", "internet", "###!13!l2!p2!a2!l3!p3!a3!l4!p4!a4!l5!p5!a5!l6!p6!a6!")]
    [InlineData(ModemType.G7, "###!20!SN000456!G7!", "Model", "G7", "###!21!SN000456!G7!")]
    public void ReplyLineIsParsedIntoFieldsAndWrittenBack(ModemType modemType, string reply, string key, string value, string written)
    {
        Assert.True(Page.TryParse(reply, modemType, out var page));

        Assert.Equal(modemType, page.ModemType);
        Assert.Equal(value, page.Data[key]);
        // Writes drop the trailing fields that the write forms above leave out. For example, G4
        // page 4 read as "OS 2.0.1!860…!24" is written as ###!5!!!24!, and a short G4 page 8 is
        // padded with empty fields.
        Assert.Equal(written, page.ToString());
    }

    [Theory]
    [InlineData("OK")]
    [InlineData("+CMGS: 1")]
    [InlineData("###!16!a!b!")]
    [InlineData("###!20!a!b!c!d!")]
    [InlineData("###!0!21!1!192.0.2.10!5000!5!1001!a!b!c!60!")]
    public void TryParseRefusesLineThatIsNotAPage(string line)
    {
        // Each of these lines must yield false for a G4 modem, even when it starts with ###!.
        Assert.False(Page.TryParse(line, ModemType.G4, out _));
    }

    [Fact]
    public void RequestStringAsksForTheNextNumberUp()
    {
        // Page 12 is requested as number 13, with no fields.
        Assert.Equal("###!13!", Page.GetRequestString(12));
    }

    [Fact]
    public void DataWritesThePagePropertiesAndMissingHalvesAreWrittenAsDefaults()
    {
        var zero = new PageZero(ModemType.G4) { Data = { ["WorkMode"] = "21", ["ConnectionPeriod"] = null, ["SessionLength"] = "30" } };
        var two = new PageTwo(ModemType.G4) { Data = { ["MeterParity"] = "E" } };

        // With ConnectionPeriod null and SessionLength 30, the combined field is written as 0,30:
        // a missing half becomes 0, while other unset fields stay empty.
        Assert.Equal("###!1!21!!!!!!!!!0,30!", zero.ToString());
        // Setting only MeterParity to E fills the rest of its combined field with defaults, which
        // gives 9600,8,E,1.
        Assert.Equal("###!3!!9600,8,E,1!!!!!!!!!!!", two.ToString());
        // MqttTopic is not a PageZero property, so the indexer throws KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() => zero.Data["MqttTopic"]);
    }

    [Fact]
    public void NonEmptyValuesEqualsToSkipsEmptyValues()
    {
        Page.TryParse("###!20!SN1!G4!", ModemType.G4, out var read);
        var written = new PageTwenty(ModemType.G4) { SerialNumber = "SN1" };

        // A written page matches a read page when each of its non-empty values equals the read
        // value. A differing Model fails the match, and so does a page of another type.
        Assert.True(written.NonEmptyValuesEqualsTo(read));
        Assert.False(new PageTwenty(ModemType.G4) { Model = "G7" }.NonEmptyValuesEqualsTo(read));
        Assert.False(new PageFour(ModemType.G4).NonEmptyValuesEqualsTo(read));
    }
}
