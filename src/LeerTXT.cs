using UnityEngine;
using System.IO;

/// <summary>
/// Reads the post's texts from the TXT file: line 1 is texto, line 2 descripcion. A missing line
/// leaves its text empty, so MiFacebook uses its built-in sentence.
/// </summary>
public class LeerTXT : MonoBehaviour {

	public string archivo;
	public string texto = "", descripcion = "";

	void Start () {
		string[] lineas = File.ReadAllLines (archivo);
		texto = lineas.Length > 0 ? lineas [0] : "";
		descripcion = lineas.Length > 1 ? lineas [1] : "";
	}
}
