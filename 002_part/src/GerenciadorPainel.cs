/*
 * Wires the panel's Comprar and Fechar child buttons so that clicking either one hides the panel,
 * and looks up the StoreManager at a fixed scene path.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GerenciadorPainel : MonoBehaviour {
	Button botaoComprar;
	Button botaoFechar;
	private StoreManager storeManager;

	private void Start()
	{
		ConfigurarObjetos();
	}

	// Use this for initialization
	public void ConfigurarObjetos () {
		// The absolute path must match the scene hierarchy exactly, or the lookup finds nothing.
		storeManager = GameObject.Find("/IAP/SniperHero/StoreManager").transform.GetComponent<StoreManager>();
		Transform objetos = transform.FindChild("Objects");
		botaoComprar = objetos.FindChild("Comprar").GetComponent<Button>();
		botaoFechar = objetos.FindChild("Fechar").GetComponent<Button>();

		// Clearing first keeps handlers from stacking up if this public method runs more than
		// once.
		botaoFechar.onClick.RemoveAllListeners();
		botaoComprar.onClick.RemoveAllListeners();
		botaoComprar.onClick.AddListener(FecharPainel);
		botaoFechar.onClick.AddListener(FecharPainel);

	}
	
    public void FecharPainel()
    {
        gameObject.SetActive(false);
    }
	
}
