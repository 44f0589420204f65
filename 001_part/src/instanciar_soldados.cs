/*
 * Spawns the soldados prefab here every intervaloTempo seconds, starting after tempoInicial. The
 * counter keeps rising, so a qtdLimite of 3 gives three spawns and every later call does nothing.
 */
using UnityEngine;

[System.Serializable]
public class instanciar_soldados : MonoBehaviour 
{
		public GameObject soldados;
		public int qtdSoldados;
		public int qtdLimite;
		public int tempoInicial;
		public int intervaloTempo;
	
		void Start () 
		{
				InvokeRepeating("instanciar",tempoInicial,intervaloTempo);
		}

		public void instanciar()
		{
			qtdSoldados ++;
			if (qtdSoldados <= qtdLimite) {
				Instantiate(soldados,transform.position,transform.rotation);
			}
		}
}
