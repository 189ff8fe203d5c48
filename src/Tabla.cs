/*
 * Fills a leaderboard of ten ranked rows plus a row for the local player. Each LlenarTabla call
 * writes one name and score to the text meshes of the row picked by indice. It also starts a
 * getPicture coroutine that sets that row's avatar sprite, so the avatar can appear after the
 * text. Rows share no state, so calls can come in any order, and an index outside 0–10 changes
 * nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;


public class Tabla : MonoBehaviour {

    /// <summary>
    /// Name meshes rn1–rn10 are ranked rows 1–10, and rnMio is the player's own row, filled by
    /// index 0; the r and s fields follow the same numbering for scores and avatars.
    /// </summary>
    public tk2dTextMesh rn1, rn2, rn3, rn4, rn5, rn6, rn7, rn8, rn9, rn10, rnMio;
    public tk2dTextMesh r1, r2, r3, r4, r5, r6, r7, r8, r9, r10, rMio;
    public SpriteRenderer s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, sMIo;
    public Sprite fbImg;


    public void Inicio()
    {


    }
    //This method is used to download the picture
    IEnumerator getPicture(string url,SpriteRenderer spritex)
    {
		print("URL Tiene " + url+" el sprite "+spritex.name);
		// The marker string "animactiva" skips the download and shows the preset fbImg sprite
		// instead.
		if (url == "animactiva") {
			spritex.sprite = fbImg;
		} else {
			WWW www = new WWW (url);
			//WWW represents a class which can be used to download assets
			yield return www;
			// The sprite is cut from a fixed 40x40 pixel region at the texture's bottom-left
			// corner, with a centered pivot and 100 pixels per unit.
			spritex.sprite = Sprite.Create (www.texture, new Rect (0, 0, 40, 40), new Vector2 (0.5f, 0.5f), 100);
			www.LoadImageIntoTexture (spritex.sprite.texture);
			//LoadImageIntoTexture is a WWW method that can convert downloaded data to Texture.
			www.Dispose ();
		}
    }

    public void LlenarTabla(int indice, string nombre, string score, string url)
    {
        switch (indice)
        {
            case 0:
                rnMio.text = nombre;
                StartCoroutine(getPicture(url,sMIo));
                // PlayerPrefs "mono" picks the unit word: 3 gives "CHUTES" and 4 gives "SHOTS".
                // Any other value gives "TIROS", including an unset key, which reads as 0.
                if(PlayerPrefs.GetInt("mono")==3){
                    rMio.text=score.ToString()+" CHUTES";
                }else if(PlayerPrefs.GetInt("mono")==4){
                    rMio.text = score.ToString() + " SHOTS"; 
                }else{
                    rMio.text = score.ToString() + " TIROS";
                }
                break;
            // Ranked rows show the bare score with no unit word.
            case 1:
                rn1.text = nombre;
                StartCoroutine(getPicture(url,s1));
                r1.text = score.ToString();
                break;
            case 2:
                rn2.text = nombre;
                StartCoroutine(getPicture(url,s2));
                r2.text = score.ToString();
                break;
            case 3:
                rn3.text = nombre;
                StartCoroutine(getPicture(url,s3));
                r3.text = score.ToString();
                break;
            case 4:
                rn4.text = nombre;
                StartCoroutine(getPicture(url,s4));
                r4.text = score.ToString();
                break;
            case 5:
                rn5.text = nombre;
                StartCoroutine(getPicture(url,s5));
                r5.text = score.ToString();
                break;
            case 6:
                rn6.text = nombre;
                StartCoroutine(getPicture(url,s6));
                r6.text = score.ToString();
                break;
            case 7:
                rn7.text = nombre;
                StartCoroutine(getPicture(url,s7));
                r7.text = score.ToString();
                break;
            case 8:
                rn8.text = nombre;
                StartCoroutine(getPicture(url,s8));
                r8.text = score.ToString();
                break;
            case 9:
                rn9.text = nombre;
                StartCoroutine(getPicture(url,s9));
                r9.text = score.ToString();
                break;
            case 10:
                rn10.text = nombre;
                StartCoroutine(getPicture(url,s10));
                r10.text = score.ToString();
                break;


        }
    }
}
