/*
 * xUnit tests that build the scene with Escena.Crear and check screen-ratio layout, Tabla's rows,
 * login and the leaderboard through MiFacebook and HighScore, and the post's texts. Expected names
 * and picture addresses come from cuentas.txt and Publicacion.txt beside the test program. Login
 * answers are given by replacing standard input with a StringReader.
 */
using System;
using System.IO;
using Facebook.Unity;
using UnityEngine;
using Xunit;

// PlayerPrefs, the login and standard input are shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class Pruebas {

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with empty prefs, no login
	/// and a 1920×1080 screen. PlayerPrefs persist to PlayerPrefs.txt, so without DeleteAll, scores
	/// would carry over between tests and runs.
	/// </summary>
	public Pruebas () {
		PlayerPrefs.DeleteAll ();
		FB.LogOut ();
		Screen.SetResolution (1920, 1080, true);
	}

	/// <summary>
	/// The resolution must be set before Crear, because Awake runs inside it.
	/// </summary>
	static Escena Crear (int ancho, int alto) {
		Screen.SetResolution (ancho, alto, true);
		return Escena.Crear ();
	}

	/// <summary>
	/// Queues one line as the login dialog's answer, where an empty or unknown id cancels. score2
	/// must be set before registrar, which uses it.
	/// </summary>
	static void Registrar (Escena e, string respuesta, int score) {
		FB.LogOut ();
		Console.SetIn (new StringReader (respuesta + "\n"));
		PlayerPrefs.SetInt ("score2", score);
		e.miFacebook.registrar ();
	}

	[Fact]
	public void FondosPutsOneOfItsSprites () {
		Escena e = Escena.Crear ();
		Assert.Contains (e.fondos.GetComponent<SpriteRenderer> ().sprite, e.fondos.sprites);
	}

	[Fact]
	public void AwakeScalesByTheScreenRatio () {
		Transform central = Escena.Crear ().ajustados ["Central"];
		// 1920 / 1080 / 1.6 ≈ 1.1111.
		Assert.Equal (1920f / 1080 / 1.6f, central.localScale.x, 4);
		Assert.Equal (1920f / 1080 / 1.6f, central.localScale.y, 4);
	}

	[Theory]
	[InlineData (1700, 1000, 0.88f, 0.77f, 0f)]
	[InlineData (1920, 1080, 0.8f, 0.65f, 0f)]
	[InlineData (1500, 1000, 0.9375f, 1f, 1f)]
	public void MapScaleAndDropByRatio (int ancho, int alto, float escala, float y, float z) {
		Transform mapa = Crear (ancho, alto).ajustados ["Mapa"];
		Assert.Equal (escala, mapa.localScale.x, 4);
		Assert.Equal (y, mapa.position.y, 4);
		Assert.Equal (z, mapa.position.z);
	}

	[Fact]
	public void BannerMovesMaskMirrorsPopUpKeepsAt1136 () {
		// 1136 / 640 / 1.6 ≈ 1.109, so Banner's x moves from 1 to about −0.109.
		Escena e = Crear (1136, 640);
		float ajuste = 1136f / 640 / 1.6f;
		Assert.Equal (1 - ajuste, e.ajustados ["Banner"].position.x, 4);
		Assert.Equal (1f, e.ajustados ["Banner"].localScale.x);
		Assert.Equal (-ajuste, e.ajustados ["mascara2"].localScale.x, 4);
		Assert.Equal (1f, e.ajustados ["PopUp"].localScale.x);
	}

	[Fact]
	public void LlenarTablaFillsARankedRow () {
		Tabla tabla = Escena.Crear ().tabla;
		// Row 3 fills rn3, r3 and s3, and the picture's texture is named after the address.
		tabla.LlenarTabla (3, "3 - Ana", "5", "http://fotos.example/1001.jpg");
		Assert.Equal ("3 - Ana", tabla.rn3.text);
		Assert.Equal ("5", tabla.r3.text);
		Assert.Equal ("http://fotos.example/1001.jpg", tabla.s3.sprite.texture.name);
	}

	[Theory]
	[InlineData (3, "5 CHUTES")]
	[InlineData (4, "5 SHOTS")]
	[InlineData (0, "5 TIROS")]
	public void OwnRowSuffixByMono (int mono, string score) {
		if (mono > 0)
			PlayerPrefs.SetInt ("mono", mono);
		Tabla tabla = Escena.Crear ().tabla;
		tabla.LlenarTabla (0, "1 - Ana", "5", "x");
		Assert.Equal (score, tabla.rMio.text);
	}

	[Fact]
	public void AnimactivaShowsFbImgAndIndexPast10ChangesNothing () {
		Tabla tabla = Escena.Crear ().tabla;
		// The picture "animactiva" shows fbImg, while row index 11 lies past the table and leaves
		// every row untouched.
		tabla.LlenarTabla (2, "2 - Ana", "5", "animactiva");
		Assert.Same (tabla.fbImg, tabla.s2.sprite);
		tabla.LlenarTabla (11, "11 - Ana", "5", "x");
		Assert.Null (tabla.rn10.text);
		Assert.Null (tabla.rnMio.text);
	}

	[Fact]
	public void RegistrarLogsInAndRegistersTheScore () {
		Escena e = Escena.Crear ();
		Registrar (e, "1001", 5);
		Assert.Equal ("1001", PlayerPrefs.GetString ("FacebookID"));
		Assert.Equal ("1 - Ana Torres", e.tabla.rn1.text);
		Assert.Equal ("5", e.tabla.r1.text);
	}

	[Fact]
	public void CancelledLoginDeletesTheIdAndRegistersNothing () {
		// A cancelled login deletes the stored id, and no score reaches tablaIds.
		PlayerPrefs.SetString ("FacebookID", "1001");
		Escena e = Escena.Crear ();
		Registrar (e, "", 5);
		Assert.False (PlayerPrefs.HasKey ("FacebookID"));
		Assert.Null (e.tabla.rn1.text);
		Assert.Equal ("", PlayerPrefs.GetString ("tablaIds"));
	}

	[Fact]
	public void BoardRanksBestScoresFewestFirst () {
		// Id 1002 keeps 3 over 6, and 1001 keeps 4 over 9, so 1002 ranks first. The own row shows
		// rank 2 but score 9, taken from score2 rather than the stored best.
		Escena e = Escena.Crear ();
		Registrar (e, "1001", 4);
		Registrar (e, "1002", 6);
		Registrar (e, "1002", 3);
		Registrar (e, "1001", 9);
		Assert.Equal ("1 - Luis Romero", e.tabla.rn1.text);
		Assert.Equal ("3", e.tabla.r1.text);
		Assert.Equal ("2 - Ana Torres", e.tabla.rn2.text);
		Assert.Equal ("4", e.tabla.r2.text);
		Assert.Equal ("-----", e.tabla.rn3.text);
		Assert.Equal ("2 - Ana Torres", e.tabla.rnMio.text);
		Assert.Equal ("9 TIROS", e.tabla.rMio.text);
	}

	[Fact]
	public void RankPast10GetsThePageFromIndex10 () {
		Escena e = Escena.Crear ();
		// propio reads FacebookID, so it is set before the direct registrarScore calls. With rank
		// 11, the index is (11−1)/10*10 = 10, so the page holds only 1011, shown in row 1 as "11 -
		// …".
		PlayerPrefs.SetString ("FacebookID", "1011");
		for (int i = 1; i <= 10; i++)
			e.highScore.registrarScore ((1000 + i).ToString (), i);
		Registrar (e, "1011", 11);
		Assert.Equal ("11 - Rosa Medina", e.tabla.rn1.text);
		Assert.Equal ("-----", e.tabla.rn2.text);
		Assert.Equal ("11 - Rosa Medina", e.tabla.rnMio.text);
	}

	[Fact]
	public void TestFillsRowsFromTheIndexAndClearsTheRest () {
		Escena e = Escena.Crear ();
		e.tabla.LlenarTabla (5, "5 - Viejo", "1", "x");
		// Index 20 labels the rows 21 and 22. Rows past the page become "-----", which overwrites
		// row 5.
		e.miFacebook.test (20, new string[] { "1003", "1001" }, new int[] { 2, 7 });
		Assert.Equal ("21 - Sofia Vega", e.tabla.rn1.text);
		Assert.Equal ("22 - Ana Torres", e.tabla.rn2.text);
		Assert.Equal ("7", e.tabla.r2.text);
		Assert.Equal ("http://fotos.example/1001.jpg", e.tabla.s2.sprite.texture.name);
		Assert.Equal ("-----", e.tabla.rn5.text);
	}

	[Fact]
	public void PropioFillsTheOwnRow () {
		// propio takes the id and the score from PlayerPrefs, with the rank as its only argument.
		PlayerPrefs.SetString ("FacebookID", "1003");
		PlayerPrefs.SetInt ("score2", 6);
		Escena e = Escena.Crear ();
		e.miFacebook.propio (7);
		Assert.Equal ("7 - Sofia Vega", e.tabla.rnMio.text);
		Assert.Equal ("6 TIROS", e.tabla.rMio.text);
		Assert.Equal ("http://fotos.example/1003.jpg", e.tabla.sMIo.sprite.texture.name);
	}

	[Fact]
	public void LeerTXTReadsTheTwoLines () {
		LeerTXT leerTxt = Escena.Crear ().leerTxt;
		Assert.Equal ("I scored a goal on", leerTxt.texto);
		Assert.Equal ("Can you beat it? Try to score a goal!", leerTxt.descripcion);
	}

	[Theory]
	[InlineData (4, true, "I scored a goal on Howard in 5 shots", "Can you beat it? Try to score a goal!")]
	[InlineData (4, false, "I scored goal to Howard in 5 shots", "Try to score Goal!")]
	[InlineData (3, true, "I scored a goal on Julio Cesar em 5 chutes!", "Can you beat it? Try to score a goal!")]
	[InlineData (3, false, "Marquei um gol no Julio Cesar em 5 chutes", "Tente marcar um gol")]
	[InlineData (1, true, "I scored a goal on Ochoa en 5 tiros!", "Can you beat it? Try to score a goal!")]
	[InlineData (1, false, "Yo metí un Gol a Ochoa en 5 tiros", "Intenta meterle un Gol al portero")]
	public void PublishBuildsThePostByMono (int mono, bool conTxt, string texto, string descripcion) {
		PlayerPrefs.SetInt ("mono", mono);
		PlayerPrefs.SetString ("nPortero", "Ochoa");
		Escena e = Escena.Crear ();
		if (!conTxt) {
			// GetTempFileName creates an empty file, and re-running Start empties both texts. The
			// post then falls back to its built-in sentences, where only mono 1 uses nPortero.
			e.leerTxt.archivo = Path.GetTempFileName ();
			e.leerTxt.gameObject.SendMessage ("Start");
		}
		Console.SetIn (new StringReader ("1002\n"));
		e.miFacebook.record = "5";
		e.miFacebook.boton = 1;
		e.miFacebook.InitFace ();
		Assert.Equal (texto, e.miFacebook.texto);
		Assert.Equal (descripcion, e.miFacebook.descripcion);
	}
}
