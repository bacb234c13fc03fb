// Las pruebas de cada cosa que hace el juego, sobre la escena que arma el ejemplo y jugadas
// como las juega el ejemplo: cuadros con teclas, toques y clicks.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class JuegoTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so Iniciar reloads index 2 and rebuilds the scene
    /// before every test.
    /// </summary>
    public JuegoTests() => Anfitrion.Iniciar();

    /// <summary>
    /// Ignores what Ejecutar returns, so a quit doesn't stop the remaining lines.
    /// </summary>
    static void Jugar(params string[] lineas)
    {
        foreach (var linea in lineas) Anfitrion.Ejecutar(linea);
    }

    static Animator Animador => Anfitrion.personaje.GetComponent<Animator>();
    static Vector3 Posicion => Anfitrion.personaje.transform.position;
    static PersonajeVida Vida => Anfitrion.personaje.GetComponent<PersonajeVida>();
    static PersonajeUI UI => Anfitrion.canvas.GetComponent<PersonajeUI>();
    static int Particulas => Anfitrion.portalAnaranjado.GetComponent<ParticleSystem>().emitted;
    /// <summary>
    /// First throws when none is alive, which fails the test with an exception.
    /// </summary>
    static GameObject Primero(string nombre) => Engine.objects.First(o => o.name == nombre);

    /// <summary>
    /// Each round plays 100 frames (two seconds at 0.02 s a frame) and then touches the oldest
    /// crystal. A touch adds 1 to 10 points.
    /// </summary>
    static void JuntarCienPuntos()
    {
        while (ConteoCristales.cantidadCristalesAzul < 100) Jugar("100", "touch crystal");
    }

    /// <summary>
    /// A ten-second life is 500 frames at 0.02 s. The pickup found after the 100 frames must still
    /// be alive 490 frames later and gone after 20 more.
    /// </summary>
    static void SinTomarDuraDiezSegundos(string nombre)
    {
        Jugar("100");
        var pickup = Primero(nombre);
        Jugar("490");
        Assert.Contains(pickup, Engine.objects);
        Jugar("20");
        Assert.DoesNotContain(pickup, Engine.objects);
    }

    [Fact]
    public void Caminar_SoloAdelanteGiraYDaPasos()
    {
        Jugar("150 w");
        // 150 frames are 3 seconds, so z = 15 works out to 5 units a second, with two footstep
        // sounds in that time.
        Assert.Equal(15f, Posicion.z, 3);
        Assert.True(Animador.GetBool("Bool_Idle_Run"));
        Assert.Equal(2, Anfitrion.personaje.GetComponent<AudioSource>().timesPlayed);
        // After 25 frames of right, 10 frames forward (0.2 s at 5 units a second) move the
        // character 1 unit along x.
        Jugar("25 right", "10 up");
        Assert.Equal(1f, Posicion.x, 3);
        // s doesn't move the character back: it stays at x 1, z 15 and stops running.
        Jugar("10 s");
        Assert.Equal(1f, Posicion.x, 3);
        Assert.Equal(15f, Posicion.z, 3);
        Assert.False(Animador.GetBool("Bool_Idle_Run"));
    }

    [Fact]
    public void Apuntar_DetieneCaminarYGirarHastaSoltar()
    {
        // The first frame starts aiming. While aiming, w and d neither move nor turn the
        // character, so z stays 0 and it still faces +z.
        Jugar("1 u", "20 u w d");
        Assert.True(Animador.GetBool("Bool_Apuntar"));
        Assert.Equal(0f, Posicion.z);
        Assert.Equal(1f, Anfitrion.personaje.transform.forward.z, 3);
        // Releasing u ends aiming, and w with a moves the character forward while turning it
        // toward -x.
        Jugar("10 w a");
        Assert.False(Animador.GetBool("Bool_Apuntar"));
        Assert.True(Posicion.z > 0);
        Assert.True(Anfitrion.personaje.transform.forward.x < 0);
    }

    [Fact]
    public void Disparar_SaleUnaBalaConLuzYBajaElContador()
    {
        var luz = Anfitrion.puntaPistola.GetComponent<Light>();
        // A shot needs aiming first (60 frames of u) and then i pressed in a new frame. The bullet
        // spawns during Update, after that frame's physics step, so it still sits at the muzzle's
        // start position.
        Jugar("60 u", "1 u i");
        Assert.True(Animador.GetBool("Bool_Disparar"));
        Assert.True(luz.enabled);
        var bala = Primero("Bala(Clone)");
        Assert.Equal("(0.00, 1.00, 0.50)", bala.transform.position.ToString());
        // Ten frames later the count reads 4 of 5, the bullet has moved past z = 0.5 and the light
        // is still on. The light is off 10 frames after that.
        Jugar("10 u");
        Assert.Equal("Bullets: 4", Anfitrion.textoBalas.text);
        Assert.False(Animador.GetBool("Bool_Disparar"));
        Assert.True(bala.transform.position.z > 0.5f);
        Assert.True(luz.enabled);
        Jugar("10 u");
        Assert.False(luz.enabled);
    }

    [Fact]
    public void Disparar_UnaVezPorPulsoYPorSegundoYSinBalasNada()
    {
        // Only the first press shoots. Pressing i one frame after a shot, holding it for 60
        // frames, or pressing it without aiming fires nothing, so 4 of 5 bullets remain.
        Jugar("60 u", "1 u i", "1 u", "1 u i", "60 u i", "60", "1 i");
        Assert.Equal(4, PersonajeBalas.cantidadBalas);
        // Four more shots, each after 60 frames of aiming, empty the count.
        for (int i = 0; i < 4; i++) Jugar("60 u", "1 u i");
        Jugar("60 u");
        int balasVivas = Anfitrion.Vivos("Bala(Clone)");
        // With no bullets left, the shoot flag is still set, but no bullet appears and the light
        // stays off.
        Jugar("1 u i");
        Assert.True(Animador.GetBool("Bool_Disparar"));
        Assert.False(Anfitrion.puntaPistola.GetComponent<Light>().enabled);
        Assert.Equal(balasVivas, Anfitrion.Vivos("Bala(Clone)"));
        Assert.Equal(0, PersonajeBalas.cantidadBalas);
    }

    [Fact]
    public void Cristales_UnoCadaDosSegundosGirandoYDuranDiez()
    {
        // Crystals appear every 100 frames: none in the first 99 and one on the 100th, with x and
        // z in 30..170 at height 1.
        Jugar("99");
        Assert.Equal(0, Anfitrion.Vivos("Cristal(Clone)"));
        Jugar("1");
        var cristal = Primero("Cristal(Clone)");
        var lugar = cristal.transform.position;
        Assert.InRange(lugar.x, 30, 170);
        Assert.Equal(1, lugar.y);
        Assert.InRange(lugar.z, 30, 170);
        var giro = cristal.transform.rotation;
        Jugar("100");
        Assert.NotEqual(giro, cristal.transform.rotation);
        // At frame 610 the first crystal has outlived its 500 frames. Those from frames 200, 300,
        // 400, 500 and 600 remain, five in all.
        Jugar("410");
        Assert.DoesNotContain(cristal, Engine.objects);
        Assert.Equal(5, Anfitrion.Vivos("Cristal(Clone)"));
    }

    [Fact]
    public void Cristal_AlTocarloSumaSuenaSeApagaYSeVa()
    {
        Jugar("100", "touch crystal");
        var cristal = Primero("Cristal(Clone)");
        // A touch adds 1 to 10 points, plays the crystal's sound once and turns its light off.
        Assert.InRange(ConteoCristales.cantidadCristalesAzul, 1, 10);
        Assert.Equal(1, cristal.GetComponent<AudioSource>().timesPlayed);
        Assert.False(cristal.GetComponent<Light>().enabled);
        var puntos = ConteoCristales.cantidadCristalesAzul;
        // A second touch adds nothing.
        Jugar("touch crystal");
        Assert.Equal(puntos, ConteoCristales.cantidadCristalesAzul);
        // The crystal is still there 32 frames after the second touch and gone one frame later.
        Jugar("32");
        Assert.Contains(cristal, Engine.objects);
        Jugar("1");
        Assert.DoesNotContain(cristal, Engine.objects);
        Assert.Equal("Crystals: " + ConteoCristales.cantidadCristalesAzul + " / 100.0", Anfitrion.textoCristales.text);
    }

    [Fact]
    public void PortalAnaranjado_DesdeCienPuntosAbreElAzul()
    {
        JuntarCienPuntos();
        // From 100 points the counter text turns into the orange portal hint.
        Assert.Equal("Go to Essence portal (orange)", Anfitrion.textoCristales.text);
        float puntos = ConteoCristales.cantidadCristalesAzul;
        // The orange portal adds 1 to 10 more points, emits 4000 particles and points on to the
        // blue one.
        Jugar("touch orange");
        Assert.InRange(ConteoCristales.cantidadCristalesAzul - puntos, 1, 10);
        Assert.Equal(4000, Particulas);
        Assert.Equal("Go to Wisdom portal (blue)", Anfitrion.textoCristales.text);
    }

    [Fact]
    public void PortalAzul_CerradoNadaYAbiertoLlevaAlIndiceCuatro()
    {
        JuntarCienPuntos();
        // The blue portal does nothing before the orange one is touched. Afterwards it loads index
        // 4, which has no builder, so no object is left.
        Jugar("touch blue");
        Assert.Equal(2, SceneManager.loadedIndex);
        Jugar("touch orange", "touch blue");
        Assert.Equal(4, SceneManager.loadedIndex);
        Assert.Empty(Engine.objects);
    }

    [Fact]
    public void MarcaDeCien_AntesNadaYDesdeAhiElPortalAnaranjado()
    {
        // 99.9 is below the mark, so neither portal reacts and the text shows the count with one
        // decimal. Set to 100, one frame is enough for the flag and the hint.
        ConteoCristales.cantidadCristalesAzul = 99.9f;
        Jugar("1", "touch orange", "touch blue", "1");
        Assert.Equal("Crystals: 99.9 / 100.0", Anfitrion.textoCristales.text);
        Assert.False(PersonajeCristalesListos.tiene100Puntos);
        Assert.Equal(0, Particulas);
        Assert.Equal(99.9f, ConteoCristales.cantidadCristalesAzul);
        ConteoCristales.cantidadCristalesAzul = 100;
        Jugar("1");
        Assert.True(PersonajeCristalesListos.tiene100Puntos);
        Assert.Equal("Go to Essence portal (orange)", Anfitrion.textoCristales.text);
    }

    [Fact]
    public void Municion_DaUnaBalaYSinTomarDuraDiezSegundos()
    {
        // The starting 5 bullets plus 1 make 6; the second touch adds nothing.
        Jugar("100", "touch ammo", "touch ammo");
        Assert.Equal("Bullets: 6", Anfitrion.textoBalas.text);
        SinTomarDuraDiezSegundos("Municion(Clone)");
    }

    [Fact]
    public void Vida_SumaDiezALaBarraYSinTomarDuraDiezSegundos()
    {
        // 100 - 30 = 70, and one pickup's 10 gives 80; the second touch adds nothing.
        Jugar("hit 30", "100", "touch health", "touch health");
        Assert.Equal(80, Vida.personajeVidaActual);
        Assert.Equal(80, UI.personajeSlider.value);
        SinTomarDuraDiezSegundos("Vida(Clone)");
    }

    [Fact]
    public void Vida_NoPasaDeCien()
    {
        // 95 + 10 is capped at 100.
        Jugar("hit 5", "100", "touch health");
        Assert.Equal(100, Vida.personajeVidaActual);
        Assert.Equal(100, UI.personajeSlider.value);
    }

    [Fact]
    public void PantallaRoja_SeVeEnteraYSeDesvanece()
    {
        // The hit makes the red screen fully opaque at once, and the following frames fade it.
        Jugar("hit 10");
        Assert.Equal(1, UI.pantallaRoja.color.a);
        Jugar("10");
        float alfa = UI.pantallaRoja.color.a;
        Assert.InRange(alfa, 0.01f, 0.99f);
        Jugar("10");
        Assert.True(UI.pantallaRoja.color.a < alfa);
    }

    [Fact]
    public void Muerte_DesdeCeroDieUnaSolaVezYTodoSeDetiene()
    {
        // 99 damage leaves 1, which is not yet dead. The next point reaches 0 and fires Die only
        // once however many frames run; walking, aiming and shooting are then ignored, so z stays
        // 0 and all 5 bullets remain.
        Jugar("hit 99", "10");
        Assert.Empty(Animador.triggers);
        Jugar("hit 1", "10", "60 w u", "1 w u i");
        Assert.Equal(new[] { "Die" }, Animador.triggers);
        Assert.Equal(0f, Posicion.z);
        Assert.False(Animador.GetBool("Bool_Apuntar"));
        Assert.Equal(5, PersonajeBalas.cantidadBalas);
    }

    [Fact]
    public void Tocar_SinTagPersonajeNoHaceNada()
    {
        // Points, the 1000 flag and a hit are set up first. The touching collider belongs to the
        // blue portal, which lacks the Personaje tag, so no target reacts and health stays at 70.
        ConteoCristales.cantidadCristalesAzul = 100;
        Jugar("hit 30", "100");
        PersonajeCristalesListos.tiene1000Puntos = true;
        var otro = Anfitrion.portalAzul.GetComponent<Collider>();
        foreach (var nombre in new[] { "Cristal(Clone)", "Municion(Clone)", "Vida(Clone)", "PortalAnaranjado", "PortalAzul" })
            Engine.Touch(Primero(nombre), otro);
        Jugar("1");
        Assert.Equal(100, ConteoCristales.cantidadCristalesAzul);
        Assert.Equal(5, PersonajeBalas.cantidadBalas);
        Assert.Equal(70, Vida.personajeVidaActual);
        Assert.Equal(0, Particulas);
        Assert.Equal(2, SceneManager.loadedIndex);
        Assert.True(Primero("Cristal(Clone)").GetComponent<Light>().enabled);
    }

    [Fact]
    public void Reiniciar_CargaElJuegoDeNuevo()
    {
        // A restart after points, a portal, a shot and a hit brings back index 2 with counters,
        // flags and health at their starting values and no crystals or bullets alive.
        JuntarCienPuntos();
        Jugar("touch orange", "60 u", "1 u i", "hit 40", "click restart");
        Assert.Equal(2, SceneManager.loadedIndex);
        Assert.Equal("Crystals: 0 / 100.0", Anfitrion.textoCristales.text);
        Assert.Equal("Bullets: 5", Anfitrion.textoBalas.text);
        Assert.False(PersonajeCristalesListos.tiene100Puntos || PersonajeCristalesListos.tiene1000Puntos);
        Assert.Equal(100, Vida.personajeVidaActual);
        Assert.Equal(100, UI.personajeSlider.value);
        Assert.Equal(0, Anfitrion.Vivos("Cristal(Clone)") + Anfitrion.Vivos("Bala(Clone)"));
    }

    [Fact]
    public void Salir_PideCerrarYElEjemploTermina()
    {
        // Quit makes Ejecutar return false at once and leaves Application.quitRequested set.
        Assert.False(Anfitrion.Ejecutar("click quit"));
        Assert.True(Application.quitRequested);
    }
}
