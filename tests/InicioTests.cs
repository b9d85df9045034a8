using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The language menu through the ejemplo's scene 0, built and driven as the start does.</summary>
public class InicioTests
{
	/// <summary>A start of scene 0 on the data folder JUEGO_DATOS names, as the ejemplo does.</summary>
	internal static void Iniciar()
	{
		Anfitrion.Reiniciar();
		Programa.Registrar();
		Anfitrion.CargarEscena(0);
		Anfitrion.Frame();
	}

	[Fact]
	public void ElIdiomaElegidoCierraElMenuYSeRecuerda()
	{
		Environment.SetEnvironmentVariable("JUEGO_DATOS", Directory.CreateTempSubdirectory().FullName);
		Iniciar();
		Assert.True(Inventario.Instance.MenuCambioIdioma.activeSelf);

		Ordenes.Ejecutar("pulsar Inventario CambiarIdioma 1");
		Assert.False(Inventario.Instance.MenuCambioIdioma.activeSelf);
		Assert.Equal(Idiomas.Ingles, Inventario.Instance.Idioma);

		Iniciar();
		Assert.False(Inventario.Instance.MenuCambioIdioma.activeSelf);
		Assert.Equal(Idiomas.Ingles, Inventario.Instance.Idioma);
	}
}
