// El ejemplo hace el papel de Unity sobre el reemplazo de stubs/: arma la escena del juego
// (build index 2) como la guarda el archivo de escena y la juega con comandos escritos.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds and loads the scene once before any command is read, so the static references below are
// set before the first line runs.
Anfitrion.Iniciar();
// Reads one command per line until input ends or Ejecutar returns false after a quit. The loop
// body is empty because all the work happens in the condition.
for (string linea; (linea = Console.ReadLine()) != null && Anfitrion.Ejecutar(linea);) ;

public static class Anfitrion
{
    /// <summary>
    /// Construir sets these on every load of index 2, including a restart. After another index
    /// loads they still point at removed objects, so Pantalla and the red-screen step check
    /// loadedIndex first.
    /// </summary>
    public static GameObject personaje, puntaPistola, canvas, portalAnaranjado, portalAzul;
    public static Text textoCristales, textoBalas;
    //lo que se puede tocar, por el nombre del objeto en la escena (los prefabs instanciados llevan "(Clone)")
    static readonly Dictionary<string, string> tocables = new()
    {
        ["crystal"] = "Cristal(Clone)", ["ammo"] = "Municion(Clone)", ["health"] = "Vida(Clone)",
        ["orange"] = "PortalAnaranjado", ["blue"] = "PortalAzul",
    };
    const string ayuda = "commands: N [w a s d up down left right u i], touch crystal|ammo|health|orange|blue, hit N, click restart|quit";
    //despues de un golpe el atacante borra la pantalla roja en cada cuadro
    static bool golpeado;

    public static void Iniciar()
    {
        // Registration must come before LoadScene, which looks the builder up by index. An index
        // never registered, such as the 4 the blue portal loads, builds nothing and leaves the
        // scene empty.
        SceneManager.Register(2, Construir);
        // Hold with no keys empties the held set. The first frame's Hold then leaves an empty
        // previous set, so any key held in that frame counts as newly pressed.
        Input.Hold();
        SceneManager.LoadScene(2);
        Console.WriteLine("build index 2 loaded; " + ayuda);
    }

    //la escena del juego, con los valores del inspector
    static void Construir()
    {
        // Reset on each build because a restart runs Construir again. Until the next hit, frames
        // don't call the red-screen fade.
        golpeado = false;
        var cristal = Prefab("Cristal");
        cristal.AddComponent<Cristal_Interacción>();
        cristal.AddComponent<Rotar>();
        var municion = Prefab("Municion");
        municion.AddComponent<BalaPickUP>();
        var vida = Prefab("Vida");
        vida.AddComponent<VidaPickUp>();
        // The bullet skips the pickup helper, so it gets no sound, light or script. The Rigidbody
        // is what InstanciarBala sets a velocity on and what the physics step moves.
        var bala = Engine.Prefab("Bala");
        bala.AddComponent<Rigidbody>();
        bala.AddComponent<Collider>();

        personaje = new GameObject("Personaje") { tag = "Personaje" };
        personaje.AddComponent<Rigidbody>();
        var animator = personaje.AddComponent<Animator>();
        personaje.AddComponent<AudioSource>();
        personaje.AddComponent<Collider>();
        personaje.AddComponent<PersonajeMovimiento>();
        puntaPistola = new GameObject("PuntaPistola");
        // Parented so the muzzle follows the character. Its world position is the character's
        // position plus the character's rotation applied to (0, 1, 0.5), which gives (0, 1, 0.5)
        // at the start, where a fresh bullet appears.
        puntaPistola.transform.parent = personaje.transform;
        puntaPistola.transform.localPosition = new Vector3(0, 1, 0.5f);
        puntaPistola.AddComponent<InstanciarBala>().bala = bala;
        // Stays off until a shot turns it on.
        puntaPistola.AddComponent<Light>().enabled = false;
        var animaciones = personaje.AddComponent<PersonajeAnimaciones>();
        animaciones.personajeAC = animator;
        animaciones.puntaPistola = puntaPistola;
        personaje.AddComponent<PersonajeVida>();
        personaje.AddComponent<PersonajeCristalesListos>();

        canvas = new GameObject("Canvas") { tag = "PersonajeUI" };
        var lienzo = canvas.AddComponent<Canvas>();
        var ui = canvas.AddComponent<PersonajeUI>();
        ui.personajeSlider = new GameObject("Slider").AddComponent<Slider>();
        // Starts full at 100, the same scale the hit command writes health to.
        ui.personajeSlider.value = 100;
        ui.pantallaRoja = new GameObject("PantallaRoja").AddComponent<Image>();
        // Alpha 0, so the red screen is invisible until a hit paints it.
        ui.pantallaRoja.color = Color.clear;
        var reiniciar = canvas.AddComponent<RestartButton>();
        reiniciar.canvasPersonaje = lienzo;
        reiniciar.restartButton = new GameObject("BotonRestart").AddComponent<Button>();
        var salir = canvas.AddComponent<QuitButton>();
        salir.canvasDondeEstaElBoton = lienzo;
        salir.exitButton = new GameObject("BotonQuit").AddComponent<Button>();

        textoCristales = new GameObject("TextoCristales").AddComponent<Text>();
        textoCristales.gameObject.AddComponent<ConteoCristales>();
        textoBalas = new GameObject("TextoBalas").AddComponent<Text>();
        textoBalas.gameObject.AddComponent<PersonajeBalas>();

        new GameObject("GeneradorCristales").AddComponent<GeneradorCristales>().cristalAzul = cristal;
        new GameObject("GeneradorBalas").AddComponent<GeneradorBalas>().curaPickUp = municion;
        // The health spawner reuses the ammo spawner script with the health prefab instead.
        new GameObject("GeneradorVida").AddComponent<GeneradorBalas>().curaPickUp = vida;

        // The portals are scene objects, not clones, so their names carry no "(Clone)" and match
        // the touch table as they are.
        portalAnaranjado = new GameObject("PortalAnaranjado");
        portalAnaranjado.AddComponent<ParticleSystem>();
        portalAnaranjado.AddComponent<Collider>();
        portalAnaranjado.AddComponent<PortalAnaranjado>();
        portalAzul = new GameObject("PortalAzul");
        portalAzul.AddComponent<Collider>();
        portalAzul.AddComponent<PortalAzul>();
    }

    //los pickups llevan sonido, luz y collider ademas de su script
    static GameObject Prefab(string nombre)
    {
        var prefab = Engine.Prefab(nombre);
        prefab.AddComponent<AudioSource>();
        prefab.AddComponent<Light>();
        prefab.AddComponent<Collider>();
        return prefab;
    }

    /// <summary>
    /// Runs one command and prints the screen; false once a quit is asked.
    /// </summary>
    public static bool Ejecutar(string linea)
    {
        // Splitting drops repeated spaces, so a blank or all-space line returns at once with no
        // frame and no printout.
        var partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (partes.Length == 0) return true;
        //tocar y el click de restart corren un cuadro, como el paso de fisica y el evento de UI
        var teclas = new string[0];
        // A number first means that many frames, with the remaining words held as keys and none of
        // them checked: "150 w" holds w for 150 frames. When parsing fails, TryParse leaves
        // cuadros at 0, so other commands run no frame unless they set one.
        if (int.TryParse(partes[0], out int cuadros)) teclas = partes[1..];
        else if (SceneManager.loadedIndex != 2) Console.WriteLine("nothing to " + partes[0] + ": the scene is empty");
        else if (partes[0] == "touch" && partes.Length == 2 && tocables.ContainsKey(partes[1]))
        {
            // Takes the first live object with that name. The object list keeps insertion order,
            // so this is the oldest clone, and prefabs never enter the list, so they can't be
            // touched.
            var blanco = Engine.objects.FirstOrDefault(o => o.name == tocables[partes[1]]);
            if (blanco == null) Console.WriteLine("no " + partes[1] + " alive to touch");
            else
            {
                // The touched scripts receive the character's collider, and one frame runs after
                // the report.
                Engine.Touch(blanco, personaje.GetComponent<Collider>());
                cuadros = 1;
            }
        }
        else if (partes[0] == "hit" && partes.Length == 2 && float.TryParse(partes[1], out float golpe))
        {
            var vida = personaje.GetComponent<PersonajeVida>();
            var ui = canvas.GetComponent<PersonajeUI>();
            // The hit changes health, slider and red screen at once with no frame run, so the red
            // alpha reads 1 right after.
            vida.personajeVidaActual -= golpe;
            ui.personajeSlider.value = vida.personajeVidaActual;
            ui.PintarPantallaRoja();
            // From here on, each frame of scene 2 calls the fade.
            golpeado = true;
        }
        else if (linea.Trim() == "click restart")
        {
            // Restart is called directly, as a button click would call it, and one frame then runs
            // on whatever it loaded.
            canvas.GetComponent<RestartButton>().Restart();
            cuadros = 1;
        }
        else if (linea.Trim() == "click quit") canvas.GetComponent<QuitButton>().Exit();
        else Console.WriteLine("unknown command: " + linea + "; " + ayuda);
        // Each frame sets its held keys first, so a key counts as pressed only in a command's
        // first frame unless the previous command's last frame held it too: after "60 u", "1 u i"
        // presses i once.
        for (int i = 0; i < cuadros; i++)
        {
            Input.Hold(teclas);
            Engine.Frame();
            // Skipped after a frame loads another index, since canvas then refers to a removed
            // object.
            if (golpeado && SceneManager.loadedIndex == 2) canvas.GetComponent<PersonajeUI>().BorrarPantallaRojaConDelay();
        }
        // Checked after the frames, so a quit returns false without printing the screen.
        if (Application.quitRequested)
        {
            Console.WriteLine("quit asked: the game ends");
            return false;
        }
        Console.WriteLine(Pantalla());
        return true;
    }

    /// <summary>
    /// Counts live scene objects by exact name; prefabs are kept out of the list and don't count.
    /// </summary>
    public static int Vivos(string nombre) => Engine.objects.Count(o => o.name == nombre);

    public static string Pantalla()
    {
        // Any other index prints one line, because the static references would point at removed
        // objects.
        if (SceneManager.loadedIndex != 2) return $"build index {SceneManager.loadedIndex} loaded: empty scene";
        var animator = personaje.GetComponent<Animator>();
        var ui = canvas.GetComponent<PersonajeUI>();
        // Objects are appended as they enter, so the last match is the newest bullet.
        var bala = Engine.objects.LastOrDefault(o => o.name == "Bala(Clone)");
        // GetBool gives false for a name never set, so all three flags print from the start.
        string Bools(params string[] nombres) => string.Join(" ", nombres.Select(n => n + "=" + animator.GetBool(n)));
        return $"\"{textoCristales.text}\" \"{textoBalas.text}\" health slider {ui.personajeSlider.value} red alpha {ui.pantallaRoja.color.a:0.00}\n" +
            $"Personaje at {personaje.transform.position} facing {personaje.transform.forward} {Bools("Bool_Idle_Run", "Bool_Apuntar", "Bool_Disparar")} Die={animator.triggers.Contains("Die")}" +
            $" footsteps {personaje.GetComponent<AudioSource>().timesPlayed} gun light {(puntaPistola.GetComponent<Light>().enabled ? "on" : "off")}\n" +
            $"alive: {Vivos(tocables["crystal"])} crystals, {Vivos(tocables["ammo"])} ammo, {Vivos(tocables["health"])} health, {Vivos("Bala(Clone)")} bullets" +
            $"{(bala == null ? "" : ", the newest at " + bala.transform.position)}" +
            $"; orange portal particles {portalAnaranjado.GetComponent<ParticleSystem>().emitted}; build index 2";
    }
}
