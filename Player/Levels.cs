// The scenes, built in code with just the objects that the scripts' fields and lookups name, in the states
// and with the field values that the Unity scenes give them, each control wired to its handler.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every object is made through Obj, and the GameObject constructor adds it to Scene.objects, which
/// Program.Load clears before it calls Build; the inactive prefabs are in the scene too.
/// </summary>
public static class Levels
{
    /// <summary>
    /// It is negative, so it stays apart from levels 0 and 1; Program.Main loads it when the first
    /// argument is "example".
    /// </summary>
    public const int Example = -1;

    /// <summary>
    /// A number with no case gives false, and Program.Load then prints that the level is not built.
    /// On true, the objects exist but no script has run until Load steps the first frame.
    /// </summary>
    public static bool Build(int level)
    {
        switch (level)
        {
            case 0: Splash(); return true;
            case 1: GaloDoTempo(); return true;
            case Example: ExampleScene(); return true;
            default: return false;
        }
    }

    static void Splash()
    {
        var splash = Add<Starting_Scene>("Starting_Scene");
        splash.DalraTra = Add<Image>("DalraTra").transform;
        // Institutos starts inactive, so Program.Print shows nothing of it and Program.Find cannot
        // reach it until it is activated.
        splash.Institutos = Add<Image>("Institutos", null, false).transform;
    }

    static void GaloDoTempo()
    {
        var galo = Add<Galo_Do_Tempo>("Galo");
        // This is a plain Renderer rather than a MeshRenderer, so Program.Show prints its y angle
        // and both materials; the new array replaces the default one-slot array.
        galo.gameObject.AddComponent<Renderer>().materials = new[] { new Material("Galo"), new Material("Cor") };
        galo.pais_string = "País: ";
        galo.tempSymbol = "";
        galo.Clear = new Material("Clear");
        galo.PartialyClouded = new Material("PartialyClouded");
        galo.Clouded = new Material("Clouded");
        galo.Background = Add<MeshRenderer>("Background").transform;
        // The Background's material is the Clear instance itself, not a copy.
        galo.Background.GetComponent<MeshRenderer>().material = galo.Clear;
        galo.TerrainMaterial = new Material("Terrain");
        Add<MeshRenderer>("Terrain").material = galo.TerrainMaterial;
        galo.rain = Add<ParticleSystem>("Rain");
        galo.light = Add<Light>("Light");
        galo.ClickSound = Add<AudioSource>("ClickSound");

        // Every control below is a child of this canvas, so Program.Find also reaches them by
        // paths such as Interface_Canvas/Temperature.
        var canvas = galo.Interface_Canvas = Obj("Interface_Canvas").transform;
        galo.Texto_Pais = Shadowed("Texto_Pais", canvas);
        galo.Texto_Cidade = Shadowed("Texto_Cidade", canvas);
        galo.Temperature = Readout("Temperature", canvas);
        galo.Humidity = Readout("Humidity", canvas);
        galo.WindDir = Readout("WindDir", canvas);
        galo.WindSpeed = Readout("WindSpeed", canvas);
        // The Toggle setter calls these handlers only when isOn changes, and a click in the Player
        // always flips it.
        galo.Config_Button = Toggle("Config_Button", canvas, galo.ConfigButton);
        galo.Credits_Button = Toggle("Credits_Button", canvas, galo.CreditsButton).transform;
        galo.MostrarInfo = Toggle("MostrarInfo", canvas, galo.MostrarInfomacao);
        galo.Off_Line = Notice("Off_Line", canvas, "Sem conexão com a internet", galo.OfflineClose);
        galo.NotFound = Notice("NotFound", canvas, "Local não encontrado", galo.NotFoundClose);

        // The menu starts inactive, so neither Scene.Call nor Program.Find reaches anything inside
        // it until it is activated.
        var menu = galo.Config_Menu = Obj("Config_Menu", canvas, false).transform;
        galo.Escolhas_Paises = Choices("Escolhas_Paises", menu, "Novo país", "NovoPais", galo.SetPais);
        // Choices creates the hidden Modelo template first, so child 0 of AllOptions is that
        // template, and it becomes the first option.
        galo.Escolhas_Paises.options.Add(galo.Escolhas_Paises.AllOptions.GetChild(0));
        galo.Pais = Add<InputField>("Pais", menu);
        galo.Pais.onEndEdit = field => galo.ifUS(field.text);
        galo.EstadoAll = Obj("EstadoAll", menu).transform;
        galo.Estado = Add<InputField>("Estado", galo.EstadoAll);
        galo.Estado.onEndEdit = field => galo.SetEstado(field.text);
        galo.Cidade = Add<InputField>("Cidade", menu);
        Button("Salvar", menu, button => galo.CloseConfigMenu());
        // The handler looks up ClearPrefs on the clicked button only when it is clicked, so the
        // component added in this same statement is there before any click.
        Button("Limpar", menu, button => button.GetComponent<ClearPrefs>().clearPrefs()).gameObject.AddComponent<ClearPrefs>();

        galo.Credits = Obj("Credits", canvas, false).transform;
        var stamp = Obj("blackStamp", galo.Credits).AddComponent<RectTransform>();
        stamp.sizeDelta = new Vector2(Screen.width, 100);
        stamp.gameObject.AddComponent<Image>();
        var credits = Obj("CreditsText", galo.Credits).AddComponent<RectTransform>();
        credits.sizeDelta = new Vector2(700, 2 * Screen.height);
        credits.gameObject.AddComponent<Text>().text = "Galo do Tempo\nDalraTra\nInstitutos\nDados do tempo: Weather Underground";
        credits.gameObject.AddComponent<Creditos_Move>().blackStamp = stamp;
        galo.CreditsText = credits;

        // The prefabs that the scripts clone: a city list and a delete button.
        galo.standardCityChoices = Choices("Cidades", null, "Nova cidade", "NovaCidade", galo.SetCidade).transform;
        // The prefab is made with no parent and then deactivated, so it stays off screen and out
        // of the frame loop; GameObject.Copy gives its clones the same inactive flag.
        galo.standardCityChoices.gameObject.SetActive(false);
        // The handler uses the button it is given rather than capturing delete. Instantiate copies
        // the onClick delegate unchanged, so each clone must act on its own DeleteButton.
        var delete = Button("Apagar", null, button => button.GetComponent<DeleteButton>().DeleteThis());
        delete.gameObject.AddComponent<DeleteButton>();
        delete.gameObject.SetActive(false);
        galo.standardDestroyButton = delete.transform;
    }

    static void ExampleScene()
    {
        var example = Add<Example_UsingInterface>("Galo");
        example.gameObject.AddComponent<Renderer>().materials = new[] { new Material("Galo"), new Material("Cor") };
        example.cam = Add<Skybox>("cam").transform;
        example.box = new[] { new Material("CeuLimpo"), new Material("CeuNublado") };
        example.myText = new Texture2D { name = "Logo" };
    }

    // A list: AllOptions holds the hidden template entry, the entries, the add button and the hidden
    // input field for a new entry's name. An entry's click chooses it, then selects it in its own list.
    static MultipleChoice Choices(string name, Transform parent, string newEntry, string inputName, Action<Transform> choose)
    {
        var list = Add<MultipleChoice>(name, parent);
        list.gameObject.AddComponent<Image>();
        list.gameObject.AddComponent<Mask>();
        list.newButton_FistString = newEntry;
        list.AllOptions = Obj("AllOptions", list.transform).transform;
        // Modelo is created first and inactive, so it is child 0 and hidden. Adding the
        // RectTransform swaps it in for the plain Transform in the hierarchy.
        var template = Obj("Modelo", list.AllOptions, false).AddComponent<RectTransform>();
        // Neither list nor template is captured: a cloned entry keeps this same delegate, and
        // ListOf(button) finds the list that the clicked clone sits in.
        template.gameObject.AddComponent<Button>().onClick = button =>
        {
            choose(button.transform);
            ListOf(button).SetActiveButton(button.transform);
        };
        Add<Text>("Texto", template);
        list.AddButtonField = Button("Adicionar", list.AllOptions, button => ListOf(button).AddButton()).transform;
        list.newButtonInput = Add<InputField>(inputName, list.AllOptions, false);
        list.newButtonInput.onEndEdit = field => ListOf(field).changeButtonText();
        list.Background = Add<Image>("Background", list.transform).transform;
        list.slide = Add<Scrollbar>("slide", list.transform).transform;
        return list;
    }

    // The list that a control inside AllOptions belongs to, in the template or in any clone of it.
    static MultipleChoice ListOf(Component control) => control.transform.parent.parent.GetComponent<MultipleChoice>();

    static Transform Shadowed(string name, Transform parent)
    {
        var text = Add<Text>(name, parent).transform;
        Add<Text>("Sombra", text);
        return text;
    }

    /// <summary>
    /// Unlike Shadowed, the named object holds no Text itself, so Program.Print lists it only as a
    /// heading over its Sombra and Valor children.
    /// </summary>
    static Transform Readout(string name, Transform parent)
    {
        var readout = Obj(name, parent).transform;
        Add<Text>("Sombra", readout);
        Add<Text>("Valor", readout);
        return readout;
    }

    static Transform Notice(string name, Transform parent, string message, Action close)
    {
        var panel = Obj(name, parent, false).transform;
        Add<Text>("Mensagem", panel).text = message;
        Button("Fechar", panel, button => close());
        return panel;
    }

    static Toggle Toggle(string name, Transform parent, Action<bool> changed)
    {
        var toggle = Add<Toggle>(name, parent);
        toggle.onValueChanged = changed;
        return toggle;
    }

    static Button Button(string name, Transform parent, Action<Button> click)
    {
        var button = Add<Button>(name, parent);
        button.onClick = click;
        return button;
    }

    static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component => Obj(name, parent, active).AddComponent<T>();

    /// <summary>
    /// An object is on screen only when it and every parent are active, which is what
    /// GameObject.activeInHierarchy checks.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent);
        g.SetActive(active);
        return g;
    }
}
