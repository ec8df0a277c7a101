/*
 * xUnit facts that each build a fresh Escena, drive it with Host.Frame, Host.Click and
 * Host.Collide, and then assert on component fields and Host.log. Escena resets Host's static
 * lists, so every fact starts with an empty log and scene.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Una sola clase: el stand-in es estatico y los tests no corren en paralelo.
public class JuegoTests
{
    [Fact]
    public void Mision_desbloqueada_se_abre_tras_la_animacion()
    {
        var e = new Escena();
        Host.Frame();
        // Color 1 is expected to tint the two unlocked buttons this blue, while the locked third
        // button keeps the default color.
        var azul = new Color32(47, 109, 255, 255);
        Assert.Equal(new[] { "1", "2", "3" }, e.botones.Select(b => b.GetComponentInChildren<Text>().text));
        Assert.Equal(new[] { azul, azul, default }, e.botones.Select(b => b.image.color));
        Host.Click(e.botones[1]);
        Assert.True(e.menu.audio.isPlaying && e.menu.audio.clip == e.menu.aceleracion && e.camMenu.animamosCamara);
        Host.Frame(6);
        Assert.False(e.canvas.activeSelf);
        // Six frames followed by one more pin the loading delay to between 0.6 and 0.7 s after the
        // click.
        Host.Frame();
        Assert.True(e.canvas.activeSelf);
        Assert.True(e.camMenu.transform.position.x > 0);
        Assert.Equal(new[] { "LoadScene 3" }, Host.log);
    }

    [Fact]
    public void Boton_bloqueado_no_hace_nada_y_color_fuera_de_rango_no_tine()
    {
        var e = new Escena(2, 7);
        Host.Frame();
        // With color 7 no button gets a tint.
        Assert.All(e.botones, b => Assert.Equal(default, b.image.color));
        Host.Click(e.botones[2]);
        Host.Frame(10);
        Assert.Empty(Host.log);
    }

    [Fact]
    public void Metralla_cura_al_jugador_y_la_camara_le_sigue()
    {
        var e = new Escena();
        var m = e.Metralla();
        var fuerza = m.GetComponent<Rigidbody2D>().force;
        // The sign of x is not checked and y must be positive; both are read straight after
        // creation.
        Assert.InRange(Math.Abs(fuerza.x), 200, 350);
        Assert.InRange(fuerza.y, 200, 350);
        Host.Collide(m.gameObject, e.jugador);
        Host.Frame();
        Assert.Equal(5f, e.jugador.GetComponent<DisparoPlayer>().vida);
        // After one frame the camera sits on jugador, so LateUpdate has followed it.
        Assert.Equal(new Vector3(3, 1, 0), e.camJuego.transform.position);
        Assert.DoesNotContain(m.gameObject, Host.objects);
    }

    [Fact]
    public void Metralla_cura_al_enemigo_segun_el_modo()
    {
        var e = new Escena();
        // No frame runs, so the healing must happen inside the collision call itself.
        Host.Collide(e.Metralla().gameObject, e.enemigo);
        Assert.Equal(5f, e.enemigo.GetComponent<Enemigo>().vida);
        e.turnos.Multijugador = true;
        Host.Collide(e.Metralla().gameObject, e.jugador2);
        Assert.Equal(5f, e.jugador2.GetComponent<DisparoPlayer>().vida);
    }

    [Fact]
    public void Metralla_sin_blanco_se_va_tras_su_tiempo()
    {
        var m = new Escena().Metralla();
        // 39 frames make 3.9 s, which is still short of the Metralla's lifetime.
        Host.Frame(39);
        Assert.Contains(m.gameObject, Host.objects);
        Host.Frame(2);
        Assert.DoesNotContain(m.gameObject, Host.objects);
    }

    [Fact]
    public void Etiquetas_muestran_el_nombre_de_su_hueco()
    {
        var e = new Escena();
        Host.Frame();
        // Playernum 2 is expected to show name4, and 3 and 4 to show name2 and name3.
        Assert.Equal(new[] { "Ana", "Dani", "Beto", "Cris", null }, e.nombres.Select(t => t.text));
    }

    [Fact]
    public void Volver_carga_el_primer_menu()
    {
        Host.Click(new Escena().creditos[0]);
        Assert.Equal(new[] { "LoadScene FirstMenu" }, Host.log);
    }

    [Fact]
    public void Creditos_abren_sus_enlaces()
    {
        foreach (var b in new Escena().creditos.Skip(1))
            Host.Click(b);
        // Buttons 1 to 3 must log one OpenURL line each, in button order.
        Assert.Equal(new[] { "OpenURL https://www.instagram.com/artist.one.3d/", "OpenURL http://music-studio.example/",
            "OpenURL https://www.instagram.com/developer.two/" }, Host.log);
    }
}
