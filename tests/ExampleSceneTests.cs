/*
 * Plays the Example level, whose inputs are immediate-mode GUI fields found by the label drawn
 * before them, and checks the sky and the vane for each place.
 */
using UnityEngine;
using Xunit;

public class ExampleSceneTests : PlayerTest
{
    [Fact]
    public void DefaultPlaceAtStartThenTypedPlacesWithGoOrReturn()
    {
        Assert.True(Program.Load(Levels.Example));
        var sky = Get<Skybox>("cam");
        var vane = Program.Find("Galo");
        Assert.Equal("CeuNublado", sky.material.name);
        Assert.Equal(0, vane.transform.eulerAngles.y);
        Assert.Equal(0.686f, vane.GetComponent<Renderer>().materials[1].color.r, 3);
        Assert.DoesNotContain("State:", GUI.drawn);

        // The State: label is drawn only while the country is US; Go and Return each start the
        // lookup.
        Act("type Pais: US");
        Assert.Contains("State:", GUI.drawn);
        Act("type State: CA", "type Cidade: San Francisco", "click Go");
        Assert.Equal("CeuLimpo", sky.material.name);
        Assert.Equal(270, vane.transform.eulerAngles.y);

        Act("type Pais: Brazil", "type Cidade: Porto Alegre", "key Return");
        Assert.DoesNotContain("State:", GUI.drawn);
        Assert.Equal("CeuNublado", sky.material.name);
        Assert.Equal(180, vane.transform.eulerAngles.y);
    }
}
