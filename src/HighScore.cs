using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Keeps the leaderboard in PlayerPrefs: each id's best score, fewest shots first. After a score is
/// registered, MiFacebook gets the page of ten ranks that holds the player and the player's rank.
/// </summary>
public class HighScore : MonoBehaviour {

	public MiFacebook miFacebook;

	public void registrarScore (string id, int score) {
		string[] ids = PlayerPrefs.GetString ("tablaIds").Split (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		if (!ids.Contains (id)) {
			ids = ids.Concat (new string[] { id }).ToArray ();
			PlayerPrefs.SetString ("tablaIds", string.Join (",", ids));
		}
		if (!PlayerPrefs.HasKey ("tabla_" + id) || score < PlayerPrefs.GetInt ("tabla_" + id))
			PlayerPrefs.SetInt ("tabla_" + id, score);
		string[] orden = ids.OrderBy (x => PlayerPrefs.GetInt ("tabla_" + x)).ToArray ();
		int rango = Array.IndexOf (orden, id) + 1;
		// Rank 12 gives index 10: rows "11 - ..." to "20 - ...".
		int index = (rango - 1) / 10 * 10;
		string[] pagina = orden.Skip (index).Take (10).ToArray ();
		miFacebook.test (index, pagina, pagina.Select (x => PlayerPrefs.GetInt ("tabla_" + x)).ToArray ());
		miFacebook.propio (rango);
	}
}
