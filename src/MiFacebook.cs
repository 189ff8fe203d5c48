/*
 * Links the game to Facebook through the Facebook Unity SDK: it initialises the SDK, logs the
 * player in, then either opens a feed share dialog or submits the stored "score2" through
 * highScore. It also requests names and pictures from the Graph API and writes them into tabla
 * rows. The public boton field picks the post-login action, with 1 meaning publish and anything
 * else meaning register. The "FacebookID" PlayerPrefs key carries the logged-in user across calls.
 * The flow runs InitFace, then OnInitComplete, then CallFBLogin, then AuthCallBack.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Facebook.Unity;
using System;
public class MiFacebook : MonoBehaviour
{
	private string feedTo = string.Empty;

	private string feedLink = "http://www.belmelio.mx";
	private string feedTitle = "Reto8a";
	private string feedCaption = "Le anote un gol a Ochoa a los 0 tiros supera eso!";
	private string feedDescription = "Trata de meterle un gol a Ochoa.";
	private string feedImage = "http://www.belmelio.mx/reto8a/memo.jpg";
	private string feedMediaSource = string.Empty;
	public string fbname, record, texto, descripcion;
	public string usuarioID,urlPictureUser, urlPicture;

	public HighScore highScore;
	/// <summary>
	/// Rank shown in the player's own row; it must be set before that row's Graph request returns.
	/// </summary>
	int miRango= 0;
	public int boton=0;
	private string get_data;
	//Variables para pintar MI highscore
	public Tabla tabla;
	/// <summary>
	/// idsX and puntosX are parallel arrays: the score at position i belongs to the id at position
	/// i.
	/// </summary>
	string[] idsX;
	int[] puntosX;
	int index,indiceAuxiliar=0;
	public LeerTXT leerTxt;
	void Start () {
	}

	/// <summary>
	/// When a session already exists the score goes straight to highScore; otherwise boton is set
	/// to 2 so the post-login path registers instead of publishing.
	/// </summary>
	public void registrar(){
		if (FB.IsLoggedIn) {
			highScore.registrarScore (PlayerPrefs.GetString ("FacebookID"), PlayerPrefs.GetInt("score2"));
			print ("Manda a Registrar");
		} 
		else {
			print ("Facebook Init");
			boton = 2;
			InitFace ();
		}
	}

	public void InitFace()
	{
		FB.Init (OnInitComplete, OnHideUnity); //assign callback to FB.Init()
	}

	private void OnInitComplete()
	{
		// An existing session skips the login dialog and runs the chosen action at once.
		if(FB.IsLoggedIn){
			if(boton==1) PublishDialog ();
			else{
				highScore.registrarScore (PlayerPrefs.GetString ("FacebookID"), PlayerPrefs.GetInt("score2"));
			}
		}else{
			print ("Permisos ");
			CallFBLogin ();
		}
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
	}

	private void CallFBLogin()
	{
		var perms = new List<string>(){"public_profile", "email", "user_friends"};
		FB.LogInWithReadPermissions (perms, AuthCallBack);//ask for login permissions with callback
	}


	private void AuthCallBack(ILoginResult result)
	{
		print("Result Login "+ result.ToString());
		if (FB.IsLoggedIn) 
		{ 
			// AccessToken class will have session details
			var aToken = AccessToken.CurrentAccessToken;
			// Print current access token's User ID
			Debug.Log(aToken.UserId);
			// Print current access token's granted permissions
			foreach (string perm in aToken.Permissions) {
				Debug.Log(perm); 
			}
			print ("Login was successful!");
			// Saving the id lets later registrar and propio calls reuse it without a new login.
			PlayerPrefs.SetString ("FacebookID", aToken.UserId);
			print ("El id del boton "+boton);
			if(boton==1)PublishDialog ();
			else{
				highScore.registrarScore (aToken.UserId,PlayerPrefs.GetInt("score2"));
			}
		}
		else
		{ 
			Debug.Log("User cancelled login");
			// A cancelled login removes any stored id, so "FacebookID" never outlives a session
			// the player declined.
			if (PlayerPrefs.HasKey ("FacebookID")) {
				PlayerPrefs.DeleteKey ("FacebookID");
			}
			print ("Login cancelled by Player");
		}
	}


	public void getInfoFromUser(string id ){
		FB.API (id +"?fields=id,name,picture", HttpMethod.GET, UserCallBackUser);
	}
	/// <summary>
	/// Both branches store the same text. The fields are read from id, name and picture.data.url,
	/// and the result fills row 0, so miRango 5 and name Player show "5 - Player".
	/// </summary>
	private void UserCallBackUser(IGraphResult result)
	{
		print ("Reques Faceboo mis datos");
		if (result.Error != null)
		{
			get_data = result.ToString();
		} else {
			get_data = result.ToString();
		}
		print ("Resultado "+ get_data);
		IDictionary<string, object> dict = result.ResultDictionary;	
		usuarioID = dict ["id"].ToString ();
		fbname = dict ["name"].ToString ();
		IDictionary picture = (IDictionary)dict ["picture"];
		IDictionary data = (IDictionary)picture ["data"];
		urlPictureUser = data ["url"].ToString();
		print ("User MI id "+usuarioID);
		print ("MI name "+fbname);
		print ("MI URL "+ urlPictureUser);
		print ("Url facebook "+urlPictureUser);
		tabla.LlenarTabla (0,miRango +" - "+ fbname, PlayerPrefs.GetInt("score2").ToString (),urlPictureUser); 
	}

	public void propio(int rank){
		print ("Request MIs propios datos");
		// The rank is stored before the request because the callback reads it later,
		// asynchronously.
		miRango=rank;
		string id = PlayerPrefs.GetString ("FacebookID");
		FB.API (id +"?fields=id,name,picture", HttpMethod.GET, UserCallBackUser);
	}
	void PublishDialog()
	{
		// The "mono" pref picks the message language: 4 gives English, 3 gives Portuguese, and any
		// other value gives Spanish naming the goalkeeper from "nPortero". A non-empty leerTxt
		// text replaces the default prefix, and a non-empty leerTxt description replaces the
		// default description.
		if (PlayerPrefs.GetInt ("mono") == 4) {
			if(leerTxt.texto.Length==0)
				texto = "I scored goal to Howard in " + record + " shots";
			else{
				texto=leerTxt.texto+" Howard in "+record+" shots";
			}
			if(leerTxt.descripcion.Length==0)
				descripcion="Try to score Goal!";
			else{
				descripcion=leerTxt.descripcion;
			}
		} else if (PlayerPrefs.GetInt ("mono") == 3) {
			if(leerTxt.texto.Length==0)
				texto = "Marquei um gol no Julio Cesar em " + record + " chutes";
			else{
				texto=leerTxt.texto+" Julio Cesar em "+record+" chutes!";
			}
			if(leerTxt.descripcion.Length==0)
				descripcion="Tente marcar um gol";
			else{
				descripcion=leerTxt.descripcion;
			}
		} else {
			if(leerTxt.texto.Length==0)
				texto = "Yo metí un Gol a " + PlayerPrefs.GetString ("nPortero") + " en " + record + " tiros";
			else{
				texto=leerTxt.texto+" "+PlayerPrefs.GetString ("nPortero")+" en "+record+" tiros!";
			}
			if(leerTxt.descripcion.Length==0)
				descripcion="Intenta meterle un Gol al portero";
			else{
				descripcion=leerTxt.descripcion;
			}
		}
		print ("Publicar");
		FB.FeedShare(
			feedTo, new System.Uri(feedLink), feedTitle, texto, descripcion,
			new System.Uri(feedImage), feedMediaSource,  HandleFacebookDelegate
		);

	}

	void HandleFacebookDelegate(IShareResult result){
		Debug.Log("publish response: " + result.ToString());
	}

	private void HandleResult(IResult result)
	{
		// The checks run in order, so an error is reported even when the result is also cancelled.
		if (result == null) 
		{
			print ("Error Nulo");
			return;
		}
		if (!string.IsNullOrEmpty(result.Error))
		{ 
			print ("algun error");
		}
		else if (result.Cancelled)
		{ 
			print ("cancelado por algun error o llave");
		}
		else if (!string.IsNullOrEmpty(result.RawResult))
		{ 
			print ("Resultado exito " + result.ToString());
		}
		else 
		{ 
			print ("Respuesta indefenida");
		}
	}

	private void OnHideUnity(bool isGameShown)
	{
		print ("HIde");
	}
	public void test( int indexX, string[] ids, int[] scores){
		print ("Facebook test ");
		idsX = ids;
		index = indexX;
		puntosX = scores;
		// Rows 10 to 1 are blanked first; row 0 is left for the player's own entry.
		for (int i = 10; i > 0; i--) {
			tabla.LlenarTabla (i, "-----", "---","belmelio"); // Vuelver a imprimir la tabla 
		}
		for (int i = 0; i < ids.Length; i++) {
			// Consultar el nombre y la foto
			FB.API (ids[i] +"?fields=id,name,picture", HttpMethod.GET, UserCallBack);
		}
		// Rows beyond the returned ids are blanked; with 3 ids, rows 10 to 4 are blanked.
		for (int i = 10; i > idsX.Length; i--) {
			tabla.LlenarTabla (i, "-----", "---","belmelio"); // Vuelver a imprimir la tabla 
		}
	}
	private void UserCallBack(IGraphResult result)
	{
		indiceAuxiliar++;
		if (result.Error != null)
		{
			get_data = result.ToString();
		} else {
			get_data = result.ToString();
		}
		IDictionary<string, object> dict = result.ResultDictionary;	
		usuarioID = dict ["id"].ToString ();
		fbname = dict ["name"].ToString ();
		print ("id "+ usuarioID);
		print ("nmbre"+ fbname);
		print ("diccionario "+dict ["picture"].ToString());
		IDictionary picture = (IDictionary)dict ["picture"];
		IDictionary data = (IDictionary)picture ["data"];
		urlPicture = data ["url"].ToString();
		// The matching position i gives row i+1 and rank index+i+1, so index 10 and i 0 show "11 -
		// name" in row 1. A duplicated id fills every matching row.
		for (int i = 0; i < idsX.Length; i++) {
			if (usuarioID == idsX [i]) {
				tabla.LlenarTabla (i+1, (index +(i+1))+" - "+fbname, puntosX[i].ToString(),urlPicture); // Poner en lugar la llave
			}
		}
	}

	void Update () {
	}
}
