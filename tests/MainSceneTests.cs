/*
 * Checks level 1: the readouts, vane, lighting and ground set from the weather of the chosen
 * place, what a first run saves, the NotFound and Off_Line panels, the credits scroll and the info
 * toggle. The expected figures depend on the weather data served for each place.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainSceneTests : PlayerTest
{
    [Fact]
    public void FirstRunSeedsBrasilAndShowsSaoLeopoldo()
    {
        Assert.True(Program.Load(1));

        Assert.Equal("País: Brasil", Text("Texto_Pais"));
        // Each text has a Sombra child that carries the same words, so either path can be
        // asserted.
        Assert.Equal("País: Brasil", Text("Texto_Pais/Sombra"));
        Assert.Equal("Cidade: Sao Leopoldo", Text("Texto_Cidade"));
        Assert.Equal("24.5C", Text("Temperature/Valor"));
        Assert.Equal("65%", Text("Humidity/Sombra"));
        Assert.Equal("Leste", Text("WindDir/Valor"));
        Assert.Equal("19.3kph", Text("WindSpeed/Valor"));
        var vane = Program.Find("Galo");
        // The vane's yaw follows the wind direction: Leste gives 90 here, and the other tests pair
        // Sul with 180 and Oeste with 270.
        Assert.Equal(90, vane.transform.eulerAngles.y);
        Assert.Equal(0.686f, vane.GetComponent<Renderer>().materials[1].color.r, 3);
        Assert.Equal("PartialyClouded", Get<MeshRenderer>("Background").material.name);
        // Partly cloudy gives light 0.45 and ground red 0.8; clear gives 0.6 and 0.95, and cloudy
        // 0.35 and 0.6.
        Assert.Equal(0.45f, Get<Light>("Light").intensity);
        Assert.Equal(0.8f, Get<MeshRenderer>("Terrain").material.color.r);
        Assert.Equal("Brasil", PlayerPrefs.GetString("Pa\u00C3\u00ADs0"));
        // A first run writes StartedBefore as 1 and stores Brasil as country 0.
        Assert.Equal(1, PlayerPrefs.GetInt("StartedBefore"));
        Assert.False(Shown("Off_Line") || Shown("NotFound"));
    }

    [Fact]
    public void LaterRunRestoresTheListsAndTheSavedChoice()
    {
        SavedChoice("US", "CA", "San Francisco");
        Assert.True(Program.Load(1));

        Assert.Equal("País: US", Text("Texto_Pais"));
        Assert.Equal("Cidade: San Francisco", Text("Texto_Cidade"));
        Assert.Equal("Oeste", Text("WindDir/Valor"));
        Assert.Equal("Clear", Get<MeshRenderer>("Background").material.name);
        Assert.Equal(0.6f, Get<Light>("Light").intensity);
        Assert.Equal(0.95f, Get<MeshRenderer>("Terrain").material.color.r);

        Act("click Config_Button");
        Assert.Equal("CA", Get<InputField>("Estado").text);
        Assert.Equal("US", Get<InputField>("Pais").text);
        Assert.False(Shown("Brasil"));
        Assert.True(Shown("San Francisco"));
        Act("click US");
        Assert.True(Shown("Brasil"));
        Assert.True(Shown("Escolhas_Paises/AllOptions/Adicionar"));
    }

    // The looks of changeColor for rain and for any other weather, and the wind in Portuguese.
    [Theory]
    [InlineData("Porto Alegre", "Clouded", 30, 0.35f, 0.6f, "Sul", "88%")]
    [InlineData("Gramado", "Clouded", 0, 0.35f, 0.6f, "Norte", "-")]
    public void WeatherLooks(string city, string background, float rain, float light, float ground, string wind, string humidity)
    {
        SavedChoice("Brasil", "", city, "Brasil", city);
        Assert.True(Program.Load(1));

        Assert.Equal(background, Get<MeshRenderer>("Background").material.name);
        // Rain emission is 30 for Porto Alegre and 0 for Gramado, while both share the Clouded
        // background, light and ground.
        Assert.Equal(rain, Get<ParticleSystem>("Rain").emissionRate);
        Assert.Equal(light, Get<Light>("Light").intensity);
        Assert.Equal(ground, Get<MeshRenderer>("Terrain").material.color.r);
        Assert.Equal(wind, Text("WindDir/Valor"));
        Assert.Equal(humidity, Text("Humidity/Valor"));
    }

    [Fact]
    public void ReturnFetchesAgain()
    {
        Assert.True(Program.Load(1));
        Assert.Equal(1, PlayerPrefs.GetInt("Key_Nusages"));
        // key Return holds the key for one frame only, since Program.Act releases it after a
        // single Tick, so the further 0.1-second step must not fetch a third time.
        Act("key Return");
        Assert.Equal(2, PlayerPrefs.GetInt("Key_Nusages"));
        Program.Step(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("Key_Nusages"));
    }

    [Fact]
    public void UnknownPlaceShowsNotFoundUntilClosed()
    {
        SavedChoice("Xanadu", "", "Nowhere", "Xanadu", "Nowhere");
        Assert.True(Program.Load(1));

        Assert.Equal("País: Indisponivel", Text("Texto_Pais"));
        Assert.Equal("Cidade: Indisponivel", Text("Texto_Cidade/Sombra"));
        Assert.True(Shown("NotFound"));
        Assert.False(Shown("Config_Button") || Shown("Credits_Button"));

        Act("click NotFound/Fechar");
        Assert.False(Shown("NotFound"));
        Assert.True(Shown("Config_Button") && Shown("Credits_Button"));
    }

    [Fact]
    public void NoServerShowsOfflineUntilClosed()
    {
        UseProxy(ClosedPort());
        Assert.True(Program.Load(1));

        Assert.True(Shown("Off_Line"));
        Assert.False(Shown("Config_Button") || Shown("Credits_Button"));

        Act("click Off_Line/Fechar");
        Assert.False(Shown("Off_Line"));
        Assert.True(Shown("Config_Button") && Shown("Credits_Button"));
    }

    [Fact]
    public void CreditsScrollWrapAndRestartAtEachOpening()
    {
        Assert.True(Program.Load(1));
        Act("click Credits_Button");
        Assert.True(Shown("CreditsText"));
        Assert.False(Shown("Temperature") || Shown("Texto_Pais") || Shown("Config_Button"));

        var credits = Get<RectTransform>("CreditsText");
        Program.Step(2);
        float before = credits.anchoredPosition.y;
        Program.Step(2);
        // Two 2-second steps move the text up by 50, so it scrolls at 25 units a second.
        Assert.Equal(before + 50, credits.anchoredPosition.y, 3);
        // This steps until y stops rising, at most 100 times; the text must come within one step
        // (50) of its height before it wraps to exactly 0.
        for (int frames = 0; credits.anchoredPosition.y > before && frames < 100; frames++)
        {
            before = credits.anchoredPosition.y;
            Program.Step(2);
        }
        Assert.True(before > credits.sizeDelta.y - 50);
        Assert.Equal(0, credits.anchoredPosition.y);
        Program.Step(2);

        Act("click Credits_Button");
        Assert.True(Shown("Temperature") && Shown("Texto_Pais") && Shown("Config_Button"));
        // Closing and reopening the credits puts the text back near its start.
        Act("click Credits_Button");
        Assert.True(credits.anchoredPosition.y < 1);
    }

    [Fact]
    public void CreditsThatFitSitUnderTheBlackStamp()
    {
        Assert.True(Program.Load(1));
        var credits = (RectTransform)Get<Galo_Do_Tempo>("Galo").CreditsText;
        // With a size of 700 by 300, the text starts at -100 instead of at 0 as in the test above.
        credits.sizeDelta = new Vector2(700, 300);
        Act("click Credits_Button");
        Assert.Equal(-100, credits.anchoredPosition.y);
    }

    [Fact]
    public void InfoToggleHidesAndShowsTheReadouts()
    {
        Assert.True(Program.Load(1));
        // MostrarInfo is a toggle, so each click flips it: the first click hides the four readouts
        // while the country text stays, and the second shows them again.
        Act("click MostrarInfo");
        Assert.False(Shown("Temperature") || Shown("Humidity") || Shown("WindDir") || Shown("WindSpeed"));
        Assert.True(Shown("Texto_Pais"));
        Act("click MostrarInfo");
        Assert.True(Shown("Temperature") && Shown("Humidity") && Shown("WindDir") && Shown("WindSpeed"));
    }
}
