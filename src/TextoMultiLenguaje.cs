using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Textos[Idioma] on the Text of its object. Refreshed every frame, so a language change or
/// a caller rewriting Textos shows on the next frame.
/// </summary>
public class TextoMultiLenguaje : MonoBehaviour
{
	public string[] Textos = new string[5];

	void OnEnable()
	{
		Mostrar();
	}

	void Update()
	{
		Mostrar();
	}

	void Mostrar()
	{
		Text t = GetComponent<Text>();
		if (t != null && Inventario.Instance != null)
		{
			t.text = Textos[(int)Inventario.Instance.Idioma];
		}
	}
}
