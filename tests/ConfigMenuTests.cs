/*
 * Drives level 1 through the Config menu and checks the screen and the saved preferences
 * afterwards. The country and city lists work by clicks, as these tests show: picking an entry of
 * an open list closes the list to that entry, and clicking a closed list's shown entry opens it
 * again. Most tests then load level 1 again to see what a new start reads back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConfigMenuTests : PlayerTest
{
    [Fact]
    public void ChoosingACitySavesTheListsAndTheChoiceAndShowsItsWeather()
    {
        SavedChoice("Brasil", "", "Sao Leopoldo");
        Assert.True(Program.Load(1));

        Act("click Config_Button");
        Assert.True(Shown("Config_Menu"));
        Assert.False(Shown("Temperature") || Shown("Texto_Cidade") || Shown("Credits_Button"));
        // Sao Leopoldo is clicked first to open the closed city list, so that Porto Alegre is on
        // screen to pick.
        Act("click Sao Leopoldo", "click Porto Alegre", "click Salvar");

        Assert.False(Shown("Config_Menu"));
        Assert.False(Get<Toggle>("Config_Button").isOn);
        Assert.Equal("Cidade: Porto Alegre", Text("Texto_Cidade"));
        Assert.Equal("19C", Text("Temperature/Valor"));
        Assert.Equal("Porto Alegre", PlayerPrefs.GetString("City"));
        // The saved lists are kept by position: Porto Alegre is the second city (index 1) of
        // country 0, and US with San Francisco is country 1.
        Assert.Equal("Porto Alegre", PlayerPrefs.GetString("Pa\u00C3\u00ADs0:Cidade1"));
        Assert.Equal("US", PlayerPrefs.GetString("Pa\u00C3\u00ADs1"));
        Assert.Equal("San Francisco", PlayerPrefs.GetString("Pa\u00C3\u00ADs1:Cidade0"));

        Assert.True(Program.Load(1));
        Assert.Equal("Cidade: Porto Alegre", Text("Texto_Cidade"));
        Act("click Config_Button", "click Brasil");
        Assert.True(Shown("US"));
    }

    [Fact]
    public void ListsCollapseExpandAndTakeTypedEntriesAndTheState()
    {
        Assert.True(Program.Load(1));
        Act("click Config_Button", "click Brasil");
        Assert.False(Shown("Escolhas_Paises/AllOptions/Adicionar"));
        Assert.True(Shown("Brasil/Cidades(Clone)"));
        Act("click Brasil");
        Assert.True(Shown("Escolhas_Paises/AllOptions/Adicionar"));

        // Adicionar shows the NovoPais field; typing there adds US as an entry, and picking it
        // closes Brasil's city list.
        Act("click Escolhas_Paises/AllOptions/Adicionar");
        Assert.True(Shown("NovoPais"));
        Act("type NovoPais US", "click US");
        Assert.False(Shown("Brasil/Cidades(Clone)"));
        Act("click Cidades(Clone)/AllOptions/Adicionar", "type NovaCidade San Francisco", "click San Francisco", "click Salvar");
        Assert.Equal("Cidade: San Francisco", Text("Texto_Cidade"));

        // A US place shows the state field at the next start; the state typed there is sent.
        Assert.True(Program.Load(1));
        // NY gives NotFound and CA gives the Clear background, so the typed state is part of the
        // query.
        Act("click Config_Button", "type Estado NY", "click Salvar");
        Assert.True(Shown("NotFound"));
        Act("click NotFound/Fechar", "click Config_Button", "type Estado CA", "click Salvar");
        Assert.Equal("Clear", Get<MeshRenderer>("Background").material.name);
        Assert.Equal("CA", PlayerPrefs.GetString("State"));
    }

    [Fact]
    public void DeletedCityIsNoLongerSaved()
    {
        Assert.True(Program.Load(1));
        Act("click Config_Button", "click Brasil", "click Porto Alegre/Apagar(Clone)");
        Assert.False(Shown("Porto Alegre"));
        Act("click Salvar");
        Assert.Equal("Sao Leopoldo", PlayerPrefs.GetString("Pa\u00C3\u00ADs0:Cidade0"));
        Assert.False(PlayerPrefs.HasKey("Pa\u00C3\u00ADs0:Cidade1"));

        // The one saved country comes back alone, without the deleted city.
        Assert.True(Program.Load(1));
        Assert.Single(Scene.objects, g => g.name == "Brasil");
        Assert.DoesNotContain(Scene.objects, g => g.name == "Porto Alegre");
    }

    [Fact]
    public void ClearedPreferencesMakeTheNextStartAFirstRun()
    {
        SavedChoice("US", "CA", "San Francisco");
        Assert.True(Program.Load(1));
        // Limpar clears the saved preferences, so level 0 shows DalraTra again and level 1 seeds
        // only Brasil.
        Act("click Config_Button", "click Limpar");

        Assert.True(Program.Load(0));
        Assert.True(Shown("DalraTra"));
        Assert.True(Program.Load(1));
        Assert.Equal("País: Brasil", Text("Texto_Pais"));
        Assert.Equal("Brasil", PlayerPrefs.GetString("Pa\u00C3\u00ADs0"));
        Assert.False(PlayerPrefs.HasKey("Pa\u00C3\u00ADs1"));
    }
}
