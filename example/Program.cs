// The start: does the Unity engine's part for the scripts. It builds the scene, sets the inspector
// fields, calls Awake and Start, then presses register and publish.
// dotnet run --project example -- WIDTH HEIGHT SCORE MONO [NPORTERO]
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the scene's scripts once Crear has wired them. It also keeps the ten named objects, keyed
/// by name, so Main and the tests can read back how Awake and Start left their transforms.
/// </summary>
public class Escena {

	public Dictionary<string, Transform> ajustados = new Dictionary<string, Transform> ();
	public Fondos fondos;
	public Tabla tabla;
	public LeerTXT leerTxt;
	public HighScore highScore;
	public MiFacebook miFacebook;

	public static Escena Crear () {
		Escena e = new Escena ();
		List<GameObject> objetos = new List<GameObject> ();
		// Each of these objects starts at position (1,1,1) with a spriteProgramatically on it. The
		// tests compare the scale and position left after Crear against that starting point.
		foreach (string nombre in new string[] { "PopUp", "Central", "Criptas", "Players", "FondoC", "EscalarX", "mascara2", "Mapa", "Banner", "Marcador" }) {
			GameObject go = new GameObject (nombre);
			go.transform.position = new Vector3 (1, 1, 1);
			if (nombre == "Mapa")
				go.tag = "map";
			go.AddComponent<spriteProgramatically> ();
			e.ajustados [nombre] = go.transform;
			objetos.Add (go);
		}
		GameObject fondo = new GameObject ("Fondo");
		fondo.AddComponent<SpriteRenderer> ();
		e.fondos = fondo.AddComponent<Fondos> ();
		// The renderer on Fondo should end up with one of these three sprites, and Main prints its
		// name.
		e.fondos.sprites = new Sprite[] { new Sprite { name = "fondo1" }, new Sprite { name = "fondo2" }, new Sprite { name = "fondo3" } };
		GameObject juego = new GameObject ("Juego");
		e.tabla = juego.AddComponent<Tabla> ();
		e.tabla.fbImg = new Sprite { name = "fbImg" };
		// Rows 0 to 10 each get a name mesh, a score mesh and a picture renderer, set through
		// reflection on the fields that Campo names.
		for (int i = 0; i <= 10; i++) {
			Campo ("rn", i).SetValue (e.tabla, new GameObject ("rn" + i).AddComponent<tk2dTextMesh> ());
			Campo ("r", i).SetValue (e.tabla, new GameObject ("r" + i).AddComponent<tk2dTextMesh> ());
			Campo ("s", i).SetValue (e.tabla, new GameObject ("s" + i).AddComponent<SpriteRenderer> ());
		}
		e.leerTxt = juego.AddComponent<LeerTXT> ();
		// LeerTXT's Start reads this file with File.ReadAllLines, so Publicacion.txt must sit
		// beside the program or Crear throws.
		e.leerTxt.archivo = AppContext.BaseDirectory + "Publicacion.txt";
		e.highScore = juego.AddComponent<HighScore> ();
		e.miFacebook = juego.AddComponent<MiFacebook> ();
		// The scripts point at each other, and every link is set before any Awake or Start runs.
		e.highScore.miFacebook = e.miFacebook;
		e.miFacebook.highScore = e.highScore;
		e.miFacebook.tabla = e.tabla;
		e.miFacebook.leerTxt = e.leerTxt;
		objetos.Add (fondo);
		objetos.Add (juego);
		// Every Awake runs before any Start. Fondo and Juego come last in the list, after the ten
		// named objects.
		foreach (GameObject go in objetos)
			go.SendMessage ("Awake");
		foreach (GameObject go in objetos)
			go.SendMessage ("Start");
		return e;
	}

	// Row 0 is the "Mio" row (its picture field is sMIo), rows 1 to 10 the ranked ones.
	public static FieldInfo Campo (string prefijo, int fila) {
		// For example, ("r", 3) gives r3, ("rn", 0) gives rnMio and ("s", 0) gives sMIo.
		return typeof(Tabla).GetField (prefijo + (fila > 0 ? fila.ToString () : prefijo == "s" ? "MIo" : "Mio"));
	}

	static void Main (string[] args) {
		// Resolution and prefs must be set before Crear, because Awake and Start run inside it. A
		// non-numeric argument makes int.Parse throw.
		Screen.SetResolution (int.Parse (args [0]), int.Parse (args [1]), true);
		PlayerPrefs.SetInt ("score2", int.Parse (args [2]));
		PlayerPrefs.SetInt ("mono", int.Parse (args [3]));
		if (args.Length > 4)
			PlayerPrefs.SetString ("nPortero", args [4]);
		Escena e = Crear ();
		foreach (KeyValuePair<string, Transform> a in e.ajustados)
			Console.WriteLine (a.Key + ": scale " + a.Value.localScale + ", position " + a.Value.position);
		Console.WriteLine ("Background: " + e.fondos.GetComponent<SpriteRenderer> ().sprite.name);
		// registrar asks for an account id on standard input, and the table rows are printed after
		// that answer.
		e.miFacebook.registrar ();
		for (int i = 0; i <= 10; i++) {
			// The picture is null for a row that was never filled. Otherwise its texture carries
			// the address that was asked for.
			Sprite foto = ((SpriteRenderer)Campo ("s", i).GetValue (e.tabla)).sprite;
			Console.WriteLine ("Row " + i + ": " + ((tk2dTextMesh)Campo ("rn", i).GetValue (e.tabla)).text + " | "
				+ ((tk2dTextMesh)Campo ("r", i).GetValue (e.tabla)).text + " | " + (foto == null ? "" : foto.texture.name));
		}
		// The post uses the SCORE argument as its text, and boton is set before InitFace, as the
		// tests also do.
		e.miFacebook.record = args [2];
		e.miFacebook.boton = 1;
		e.miFacebook.InitFace ();
	}
}
