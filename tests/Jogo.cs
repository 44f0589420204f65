using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a new device, with billing unpaid, and plays through the host.</summary>
public abstract class Jogo
{
	protected Jogo()
	{
		SoomlaStore.billingPays = false;
		Host.Start();
	}

	protected static void Play(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	protected static StoreManager Store => Get<StoreManager>("/IAP/SniperHero/StoreManager");
	protected static int Balance(string itemId) => StoreInventory.GetItemBalance(itemId);
	protected static int Said(string line) => Engine.Lines.Count(l => l == line);
}
