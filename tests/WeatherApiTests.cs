/*
 * Checks WeatherAPI_Interface against the proxied server's replies under a pt-BR culture, where
 * decimals use a comma. Conditions are looked up by name, by coordinates and for a chosen field
 * list until the ninth call in one minute is refused; forecasts are checked for dates, day counts
 * and failed requests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Xunit;

public class WeatherApiTests : PlayerTest
{
    /// <summary>
    /// A new instance per test, so key_useCount starts again in each test.
    /// </summary>
    readonly WeatherAPI_Interface api = new WeatherAPI_Interface("YOUR_WUNDERGROUND_API_KEY");

    [Fact]
    public void ConditionsByNameFieldsAndCoordinatesUntilTheMinuteLimit()
    {
        // On a device that writes decimals with a comma, as Brazil's does.
        CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
        // The limit counts the calls of the current minute: all nine fall in one.
        if (DateTime.Now.Second > 45) Thread.Sleep((61 - DateTime.Now.Second) * 1000);

        var place = api.GetConditions("Brasil", "", "São Leopoldo");
        Assert.True(place.foundLocation);
        Assert.Equal("Partly Cloudy", place.Weather);
        Assert.Equal(24.5f, place.TemperatureC);
        Assert.Equal(76.1f, place.TemperatureF);
        Assert.Equal(65, place.Relative_Humidity);
        Assert.Equal("East", place.Wind_Direction);
        Assert.Equal(90, place.Wind_Degrees);
        Assert.Equal(19.3f, place.Wind_Gust_kph);
        Assert.Equal(25.1f, place.Feels_LikeC);
        Assert.Equal(0, place.Feels_LikeF);
        Assert.Equal(0, place.Wind_ChillC);

        var noData = api.GetConditions("Brazil", "", "Gramado");
        Assert.Equal("Fog", noData.Weather);
        Assert.Equal(0, noData.Relative_Humidity);
        Assert.Equal(0, noData.pressure_MB);

        Assert.False(api.GetConditions("Brazil", "", "Atlantida do Norte").foundLocation);

        Assert.Equal("Light Rain", api.GetConditions(-30.1f, -51.3f).Weather);

        var chosen = api.GetConditions(new List<string> { "weather" }, "US", "CA", "San Francisco");
        Assert.Equal("Clear", chosen.Weather);
        // Only the listed field is expected to be filled; TemperatureC stays 0.
        Assert.Equal(0, chosen.TemperatureC);

        // The counter only numbers calls: five came before, so these are the sixth to eighth, and
        // the ninth is expected to be refused.
        for (int call = 6; call <= 8; call++) Assert.True(api.GetConditions().foundLocation);
        Assert.False(api.GetConditions().foundLocation);
        Assert.Equal(8, api.key_useCount);
    }

    [Fact]
    public void ForecastGivesTheDaysAskedForUpToTen()
    {
        CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
        var three = api.GetForecast(3, "Brasil", "", "Sao Leopoldo");
        Assert.Equal(3, three.Length);
        var tomorrow = DateTime.Today.AddDays(1);
        // Index 1 is tomorrow, so the forecast starts with today.
        Assert.Equal((tomorrow.Day, tomorrow.Month, tomorrow.Year), (three[1].Day, three[1].Month, three[1].Year));
        Assert.Equal("Rain", three[1].conditions);
        Assert.Equal(22, three[1].HighCelsius);
        Assert.Equal(16, three[1].LowCelsius);
        Assert.Equal(20, three[1].qpf_AllDay_mm);
        Assert.Equal(8, three[1].qpf_Night_mm);
        Assert.Equal(0.3f, three[1].qpf_Night_in);
        Assert.Equal("SE", three[1].avgWind_direction);
        Assert.Equal(97, three[1].max_humidity);

        var seven = api.GetForecast(7);
        Assert.Equal(7, seven.Length);
        Assert.Equal(DateTime.Today.AddDays(6).Day, seven[6].Day);
        Assert.Equal("Thunderstorm", seven[6].conditions);
        Assert.Equal(45, seven[6].maxWind_kph);

        Assert.Empty(api.GetForecast(0));
        // Asking for twelve days is capped at ten.
        Assert.Equal(10, api.GetForecast(12).Length);

        UseProxy(ClosedPort());
        // With the proxy on a closed port the requests fail and every returned day is expected to
        // be null; the next test's constructor restores the proxy.
        Assert.All(api.GetForecast(3), Assert.Null);
    }
}
