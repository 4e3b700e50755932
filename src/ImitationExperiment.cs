/*
 * Runs a keyboard-driven, step-by-step sound-imitation study as a Unity component. The integer
 * count is the only record of progress: Update maps it to an on-screen message, a 5-second
 * recording countdown and the selected sound, and OnGUI draws that message plus a play button for
 * sounds[audioIndex]. The C, R and G keys move count. Transition steps run in the same frame they
 * are reached and advance audioIndex, so six sounds are visited in order. The up and down keys
 * slide volumeTransform vertically, and its height sets the volume of the selected sound every
 * frame.
 */
using System;
[Serializable()]
public class ImitationExperiment : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUIStyle titleStyle;
    public UnityEngine.GUIStyle messageStyle;
    public UnityEngine.GUIStyle hintStyle;
    public float titleRelativeX;
    public int titleRelativeY;
    public float title2RelativeX;
    public float title2RelativeY;
    public float title3RelativeX;
    public float title3RelativeY;
    public float title4RelativeX;
    public float title4RelativeY;
    public string message;
    public int count;
    public UnityEngine.Texture btnTexture;
    public float recordTime;
    public UnityEngine.GameObject[] sounds;
    public int audioIndex;
    public UnityEngine.Transform volumeTransform;
    public bool move;
    public float startTime;
    public float moveTime;
    public int speedVol;
    public float maxVol;
    public float minVol;
    public float volValue;
    /// <summary>
    /// Unity assigns serialized inspector values after construction, so 4 is only the default speed
    /// for a newly added component.
    /// </summary>
    public ImitationExperiment()
    {
        this.speedVol = 4;
    }
    public virtual void Start()
    {
        this.message = "Bienvenido al experimento de imitación de sonidos";
        this.count = 0;
        this.recordTime = 0;
        this.audioIndex = 0;
        // Vector3 is a struct, so the position is copied, edited and assigned back. The slider
        // starts at height 1, which the first Update turns into a volume of (1 + 0.19) / 2.99 ≈
        // 0.40, replacing the 1 set below.
        UnityEngine.Vector3 position = this.volumeTransform.position;
        position.y = 1f;
        this.volumeTransform.position = position;
        this.volValue = 1;
    }
    public virtual void Update()
    {
        // C and R change count with no bounds, so the study can be stepped backwards into
        // recording steps; R steps back past a transition step and undoes its audioIndex
        // increment, so passing it again selects the same sound.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.C))
        {
            this.count++;
        }
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.R))
        {
            this.count--;
            if ((this.count == 10) || (this.count == 13) || (this.count == 17) || (this.count == 20) || (this.count == 23))
            {
                this.audioIndex--;
                this.count--;
            }
        }
        if (this.count == 0)
        {
            this.message = "Bienvenido al experimento de imitación de sonidos";
        }
        if (this.count == 1)
        {
            this.message = "En las siguientes pantallas verás un icono de reproducción.";
        }
        if (this.count == 2)
        {
            this.message = "Clicando encima del icono escucharás un sonido corto, clica las veces que necesites.";
        }
        if (this.count == 3)
        {
            this.message = "Tendrás 5 segundos para grabar una imitación utilizando tu voz. Practica si lo necesitas.";
        }
        if (this.count == 4)
        {
            this.message = "Genera sonidos como creas conveniente, no sólo con fonemas.";
        }
        if (this.count == 5)
        {
            this.message = "Haz las preguntas que necesites antes de empezar.";
        }
        if (this.count == 6)
        {
            this.message = "El experimento se divide en 3 niveles: fácil, medio y difícil.";
        }
        if (this.count == 7)
        {
            this.message = "Nivel 1: Imitaciones de gatos";
        }
        if (this.count == 8)
        {
            this.message = "Sonido 1, pulsa G para grabar. Clica en el botón para escuchar el sonido.";
        }
        // G is checked after the intro messages but before the recording step, so pressing it on
        // step 8 or on a waiting step (11, 14, 16, 18, 21, 24) starts the timer in the same frame.
        // C also increments count, so it advances these steps too.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.G))
        {
            this.count++;
        }
        if (this.count == 9)
        {
            // Adds frame time until at least 5 seconds have passed, which is about 300 frames at
            // 60 fps. Because the step-10 block runs later in this same Update, finishing resets
            // the timer, selects the next sound and lands on step 11 at once.
            this.recordTime += UnityEngine.Time.deltaTime;
            this.message = Boo.Lang.Runtime.RuntimeServices.op_Addition("Grabando...", this.recordTime.ToString());
            if (!(this.recordTime < 5))
            {
                this.count++;
            }
        }
        if (this.count == 10)
        {
            // This step never stays on screen for a frame. Step 11 has no block of its own, so the
            // message set here remains until G or C moves count to 12.
            this.recordTime = 0;
            this.audioIndex++;
            this.message = "Sonido 2, pulsa G para grabar. Clica en el botón para escuchar el sonido.";
            this.count++;
        }
        if (this.count == 12)
        {
            this.recordTime += UnityEngine.Time.deltaTime;
            this.message = Boo.Lang.Runtime.RuntimeServices.op_Addition("Grabando...", this.recordTime.ToString());
            if (!(this.recordTime < 5))
            {
                this.count++;
            }
        }
        if (this.count == 13)
        {
            this.recordTime = 0;
            this.audioIndex++;
            this.message = "Sonido 3, pulsa G para grabar. Clica en el botón para escuchar el sonido.";
            this.count++;
        }
        if (this.count == 15)
        {
            this.recordTime += UnityEngine.Time.deltaTime;
            this.message = Boo.Lang.Runtime.RuntimeServices.op_Addition("Grabando...", this.recordTime.ToString());
            if (!(this.recordTime < 5))
            {
                this.count++;
            }
        }
        // The Level 2 screen holds count at 16 until a key press, with the play button hidden. The
        // next press reaches step 17, which selects the fourth sound.
        if (this.count == 16)
        {
            this.recordTime = 0;
            this.message = "Nivel 2: Imitaciones de perros";
        }
        if (this.count == 17)
        {
            this.recordTime = 0;
            this.audioIndex++;
            this.message = "Sonido 4, pulsa G para grabar. Clica en el botón para escuchar el sonido.";
            this.count++;
        }
        if (this.count == 19)
        {
            this.recordTime += UnityEngine.Time.deltaTime;
            this.message = Boo.Lang.Runtime.RuntimeServices.op_Addition("Grabando...", this.recordTime.ToString());
            if (!(this.recordTime < 5))
            {
                this.count++;
            }
        }
        if (this.count == 20)
        {
            this.recordTime = 0;
            this.audioIndex++;
            this.message = "Sonido 5, pulsa G para grabar. Clica en el botón para escuchar el sonido.";
            this.count++;
        }
        if (this.count == 22)
        {
            this.recordTime += UnityEngine.Time.deltaTime;
            this.message = Boo.Lang.Runtime.RuntimeServices.op_Addition("Grabando...", this.recordTime.ToString());
            if (!(this.recordTime < 5))
            {
                this.count++;
            }
        }
        if (this.count == 23)
        {
            this.recordTime = 0;
            this.audioIndex++;
            this.message = "Sonido 6, pulsa G para grabar. Clica en el botón para escuchar el sonido.";
            this.count++;
        }
        if (this.count == 25)
        {
            this.recordTime += UnityEngine.Time.deltaTime;
            this.message = Boo.Lang.Runtime.RuntimeServices.op_Addition("Grabando...", this.recordTime.ToString());
            if (!(this.recordTime < 5))
            {
                this.count++;
            }
        }
        // After the sixth recording no block handles counts above 26. The message stays,
        // audioIndex is left at 5 and the button is no longer drawn.
        if (this.count == 26)
        {
            this.recordTime = 0;
            this.message = "Nivel 3: Imitaciones de ";
        }
        if (UnityEngine.Input.GetKey("up"))
        {
            // The bound is checked before moving, so one frame can overshoot it: at speedVol 4 and
            // 0.02 s per frame, y 2.79 ends at 2.87.
            if (!(this.volumeTransform.position.y >= 2.8f))
            {
                UnityEngine.Vector3 position = this.volumeTransform.position;
                position.y = this.volumeTransform.position.y + (this.speedVol * UnityEngine.Time.deltaTime);
                this.volumeTransform.position = position;
            }
        }
        if (UnityEngine.Input.GetKey("down"))
        {
            if (!(this.volumeTransform.position.y <= -0.19f))
            {
                UnityEngine.Vector3 position = this.volumeTransform.position;
                position.y = this.volumeTransform.position.y - (this.speedVol * UnityEngine.Time.deltaTime);
                this.volumeTransform.position = position;
            }
        }
        // Maps the slider range -0.19..2.8 linearly onto 0..1. For example, y 1.3 gives 1.49 /
        // 2.99 ≈ 0.50. An overshoot past either bound gives a value slightly outside that range.
        this.volValue = ((this.volumeTransform.position.y + 0.19f) / 2.99f);
        // Only the selected sound receives the new volume, and a sound left behind keeps the last
        // value it was given. sounds needs at least six entries, since audioIndex reaches 5.
        this.sounds[this.audioIndex].audio.volume = this.volValue;
    }
    public virtual void OnGUI()
    {
        // The relative fields are divisors of the screen size. titleRelativeY is an int, so this
        // is integer division: a height of 768 divided by 5 gives 153.
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - (UnityEngine.Screen.width / this.titleRelativeX), UnityEngine.Screen.height - (UnityEngine.Screen.height / this.titleRelativeY), UnityEngine.Screen.width, 100), "Sound Searching in User-Made Databases Using Voice Imitations. Laura Ortega Vidal 2013", this.titleStyle);
        // title3RelativeX 4 on a 1024-pixel-wide screen puts the message at x 256.
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / this.title3RelativeX, UnityEngine.Screen.height / this.title3RelativeY, 100, 100), this.message, this.messageStyle);
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / this.title4RelativeX, UnityEngine.Screen.height / this.title4RelativeY, 1000, 100), "Pulsa la tecla C para continuar", this.messageStyle);
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / this.title4RelativeX, (UnityEngine.Screen.height / this.title4RelativeY) + 50, 1000, 100), "Pulsa la tecla R para retroceder", this.messageStyle);
        UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width / this.title4RelativeX, (UnityEngine.Screen.height / this.title4RelativeY) + 100, 1000, 100), "Teclas Abajo/Arriba para control de volumen", this.messageStyle);
        // The play button appears from the first sound prompt through the third recording (steps 8
        // to 15) and again for sounds 4 to 6 (steps 17 to 25). It skips the Level 2 screen at 16.
        // A click plays whichever sound audioIndex selects, including during a countdown.
        if ((this.count >= 8) && (this.count < 16))
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / this.title2RelativeX, UnityEngine.Screen.height / this.title2RelativeY, 200, 200), this.btnTexture))
            {
                this.sounds[this.audioIndex].audio.Play();
            }
        }
        if ((this.count > 16) && (this.count < 26))
        {
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width / this.title2RelativeX, UnityEngine.Screen.height / this.title2RelativeY, 200, 200), this.btnTexture))
            {
                this.sounds[this.audioIndex].audio.Play();
            }
        }
    }
}
