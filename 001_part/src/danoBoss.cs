/*
 * Takes hits from trigger colliders tagged as player or shotgun bullets and lowers vida. On death
 * it reports the kill to the gerenciadorObjetivos on the object named Main Camera, spawns one of
 * two prefabs and destroys the whole root object.
 */
using System;
using UnityEngine;
using Random=UnityEngine.Random;


[Serializable]
public class danoBoss : MonoBehaviour
{
		public int vida;
		public GameObject inimigoMorto;
		public GameObject inimigoMortoSemAni;
		public bool morreu;

		void Start ()
		{
				
		}

		void OnTriggerEnter (Collider other)
		{

				if (other.tag == "balaPlayer") {
						// The check runs before the decrement, so vida 2 dies on the third player
						// bullet; morreu stops a second kill report before Destroy takes effect.
						if (vida <= 0 && !morreu) {
								morreu = true;
								morreuInimigo ();
						}
						vida--;
				}

				if (other.tag == "bala_shotgun") {
						vida -= 2;
						if (vida <= 0 && !morreu) {
								morreu = true;
								morreuInimigo ();
						}
				}
		}

		public void dano ()
		{
				GameObject mainCamera = GameObject.Find ("Main Camera");
				gerenciadorObjetivos objetivos = mainCamera.GetComponent<gerenciadorObjetivos> ();
				objetivos.inimigosMortos ();
		}
	
		public void morreuInimigo ()
		{
				GameObject mainCamera = GameObject.Find ("Main Camera");
				gerenciadorObjetivos objetivos = mainCamera.GetComponent<gerenciadorObjetivos> ();
				objetivos.inimigosMortos ();

				if (objetivos.getInimigoMorto ()) {
						Instantiate (inimigoMorto, transform.position, transform.rotation);
				} else if (!objetivos.getInimigoMorto ()) {
						Instantiate (inimigoMortoSemAni, transform.position, transform.rotation);
				}
			
				Destroy (transform.root.gameObject);


		}
}
