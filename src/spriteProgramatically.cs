/*
 * Rescales or shifts the object it sits on once, in Awake, by how far the screen's aspect ratio
 * departs from 16:10, choosing the adjustment by the object's name or tag.
 */
using UnityEngine;

	public class spriteProgramatically : MonoBehaviour {
	

	private float ajuste;
	private float ancho;
	private float alto;


	public void Awake () {

		ancho =     Screen.width;
		alto =      Screen.height;
		// Equals (width/height)/1.6, so it is 1.0 on a 16:10 screen, and 1920x1080 gives about
		// 1.11.
		ajuste=     1.0f/(1.6f/(ancho/alto));

		print ("QUe ajuste " + ajuste ); 



		if (name == "PopUp") {
			if (Screen.width == 1136)
				print("QUe ondas " + ancho);
			else
				transform.localScale = new Vector3 (ajuste, ajuste, transform.localScale.z);
			
		
		}
		else if (name =="Central") {
			transform.localScale = new Vector3 (ajuste, ajuste, transform.localScale.z);
				}
		
		else if (name =="Criptas") {
			transform.localScale = new Vector3 (ajuste, ajuste, transform.localScale.z);
		}
		
		else if (name =="Players") {
			transform.localScale = new Vector3 (ajuste, ajuste, transform.localScale.z);
		}
		else if(name =="FondoC"){
			transform.localScale = new Vector3 (ajuste, ajuste, transform.localScale.z);
		}
		else if(name =="EscalarX"){
			transform.localScale = new Vector3 (ajuste, ajuste, transform.localScale.z);
		}
		else if(name =="mascara2"){
			// The negative x scale mirrors the object horizontally while scaling it.
			transform.localScale = new Vector3 (-ajuste, ajuste, transform.localScale.z);
		}
		else if(transform.tag == "map"){	
			// Wider screens get a fixed smaller scale and a downward shift instead; for example, a
			// ratio of 1.11 exceeds 1.1, so 0.8 and -0.35 apply.
			if (ajuste>1 && ajuste<=1.1f) {
				ajuste = 0.88f;
				gameObject.transform.position=new Vector2 (transform.position.x, transform.position.y-0.23f);
			}
			else if (ajuste>1) {
				ajuste = 0.8f;
				gameObject.transform.position=new Vector2 (transform.position.x, transform.position.y-0.35f);
			}
			 
			transform.localScale = new Vector3(ajuste,ajuste,transform.localScale.z);
		
	}
		else if (gameObject.name=="Banner"){
			// Banner is moved left by the ratio in world units rather than scaled.
			transform.position=new Vector2(transform.position.x-ajuste,transform.position.y);
		}
		else{
			transform.localScale=new Vector3(ajuste,ajuste,transform.localScale.z);
		}
	}
	
	public void Main () {
	
	}
	}
