using System.Linq;
using Xunit;

// The stand-ins keep Unity's static engine state, so these tests stay in one class and run in turn.
public class ImitationExperimentTests
{
    /// <summary>
    /// The first sound page's message; AtFirstSound asserts it to prove that eight c presses got
    /// there.
    /// </summary>
    private const string sound1 = "Sonido 1, pulsa G para grabar. Clica en el botón para escuchar el sonido.";

    private static Host AtFirstSound()
    {
        Host host = new Host();
        for (int i = 0; i < 8; i++)
        {
            host.Run("c");
        }
        Assert.Equal(sound1, host.experiment.message);
        return host;
    }

    [Fact]
    public void CStepsForwardAndRBackThroughThePages()
    {
        Host host = new Host();
        host.Run("c");
        Assert.Equal("En las siguientes pantallas verás un icono de reproducción.", host.experiment.message);
        host.Run("c");
        Assert.Equal("Clicando encima del icono escucharás un sonido corto, clica las veces que necesites.", host.experiment.message);
        host.Run("r");
        Assert.Equal("En las siguientes pantallas verás un icono de reproducción.", host.experiment.message);
    }

    [Fact]
    public void GRecordsForFiveSecondsThenSelectsTheNextSound()
    {
        Host host = ImitationExperimentTests.AtFirstSound();
        host.Run("g");
        // One frame into recording, the message ends with the elapsed time, one frameTime.
        Assert.Equal("Grabando..." + Host.frameTime, host.experiment.message);
        // Five seconds is 150 frames, enough to finish recording and move to the second sound.
        host.Run("wait 5");
        Assert.Equal("Sonido 2, pulsa G para grabar. Clica en el botón para escuchar el sonido.", host.experiment.message);
        Assert.Equal(1, host.experiment.audioIndex);
        // Pins that r brings the index back to 0 and shows the recording message with one frame's
        // time.
        host.Run("r");
        Assert.Equal("Grabando..." + Host.frameTime, host.experiment.message);
        Assert.Equal(0, host.experiment.audioIndex);
    }

    [Fact]
    public void ArrowKeysMoveTheSliderAndTheSoundsVolumeFollows()
    {
        Host host = new Host();
        // 0.2 seconds is 6 frames and 0.1 seconds is 3 frames; each command moves the slider by
        // whole frames.
        host.Run("up 0.2");
        Assert.Equal(1.8, host.slider.position.y, 4);
        host.Run("down 0.1");
        Assert.Equal(1.4, host.slider.position.y, 4);
        // The volume maps the slider range -0.19 to 2.8 onto 0 to 1: (y + 0.19) / 2.99, so at 2.8
        // it is exactly 1.
        Assert.Equal((1.4 + 0.19) / 2.99, host.experiment.sounds[0].audio.volume, 4);
    }

    [Fact]
    public void AClickInsideThePlayButtonPlaysTheCurrentSound()
    {
        Host host = ImitationExperimentTests.AtFirstSound();
        // Host's click is in screen points; this point lies inside the play button and 350 300
        // lies outside it.
        host.Run("click 500 300");
        Assert.Equal(new[] { ("gato 1", (1 + 0.19f) / 2.99f) }, UnityEngine.AudioSource.played);
    }

    [Fact]
    public void LabelsAreDrawnWhereTheInspectorRatiosPlaceThem()
    {
        Host host = new Host();
        host.Run("");
        Assert.Equal(
            new[] { (204.8f, 704f), (128f, 96f), (128f, 480f), (128f, 530f), (128f, 580f) },
            UnityEngine.GUI.labels.Select(label => ((float)System.Math.Round(label.position.x, 1), label.position.y)));
        Assert.Equal(
            new[] { "Sound Searching in User-Made Databases Using Voice Imitations. Laura Ortega Vidal 2013", "Bienvenido al experimento de imitación de sonidos", "Pulsa la tecla C para continuar", "Pulsa la tecla R para retroceder", "Teclas Abajo/Arriba para control de volumen" },
            UnityEngine.GUI.labels.Select(label => label.text));
    }

    [Fact]
    public void RBeforeTheFirstPageIsHarmless()
    {
        Host host = new Host();
        host.Run("r");
        Assert.Equal("Bienvenido al experimento de imitación de sonidos", host.experiment.message);
        Assert.Empty(UnityEngine.GUI.buttons);
        host.Run("c");
        host.Run("c");
        Assert.Equal("En las siguientes pantallas verás un icono de reproducción.", host.experiment.message);
    }

    [Fact]
    public void TheSliderStopsOnceItPassesABound()
    {
        Host host = new Host();
        // The slider stops only after passing a bound, so it may overshoot by at most one frame's
        // step.
        float step = host.experiment.speedVol * Host.frameTime;
        host.Run("up 2");
        Assert.InRange(host.slider.position.y, 2.8f, 2.8f + step);
        host.Run("down 2");
        Assert.InRange(host.slider.position.y, -0.19f - step, -0.19f);
    }

    [Fact]
    public void AClickOutsideThePlayButtonPlaysNothing()
    {
        Host host = ImitationExperimentTests.AtFirstSound();
        host.Run("click 350 300");
        // The button is still drawn, so a missed click, not a missing button, is what plays
        // nothing.
        Assert.Single(UnityEngine.GUI.buttons);
        Assert.Empty(UnityEngine.AudioSource.played);
    }

    [Fact]
    public void TheSecondLevelSelectsSoundsFourToSixAndLevelPagesHaveNoButton()
    {
        Host host = ImitationExperimentTests.AtFirstSound();
        for (int i = 0; i < 3; i++)
        {
            host.Run("g");
            host.Run("wait 5");
        }
        Assert.Equal("Nivel 2: Imitaciones de perros", host.experiment.message);
        Assert.Empty(UnityEngine.GUI.buttons);
        host.Run("c");
        // After three recordings, one c leaves the level page for sound 4, whose clip is perro 1.
        for (int i = 4; i <= 6; i++)
        {
            Assert.Equal("Sonido " + i + ", pulsa G para grabar. Clica en el botón para escuchar el sonido.", host.experiment.message);
            host.Run("click 500 300");
            host.Run("g");
            host.Run("wait 5");
        }
        Assert.Equal(new[] { "perro 1", "perro 2", "perro 3" }, UnityEngine.AudioSource.played.Select(play => play.clip));
        Assert.Equal("Nivel 3: Imitaciones de ", host.experiment.message);
        Assert.Empty(UnityEngine.GUI.buttons);
    }
}
