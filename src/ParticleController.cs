/*
 * Sets the particle renderer's sorting order from a serialized layer when the object wakes, and
 * destroys the whole object on disable unless removeWhenDisable is cleared.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour
{
	public enum LayerPosition
	{
		baseLayer,
		baseLayerHigher,
		baseLayerTheHighest,
		popUpLayer,
		popUpLayerHigher,
		popUpLayerTheHighest,
		inventoryLayer,
		inventoryLayerHigher,
		UILayer,
	}

	[SerializeField]
	private LayerPosition currentLayer = LayerPosition.baseLayerHigher;

	public bool removeWhenDisable = true;

	void Awake()
	{
		ParticleSystem particle = this.gameObject.GetComponent<ParticleSystem> ();

		// The enum's position becomes the order: baseLayerHigher gives 1 and UILayer gives 8.
		particle.renderer.sortingOrder = (int)currentLayer;
	}

	void OnDisable()
	{
		if (removeWhenDisable)
		{
			Destroy (this.gameObject);
		}
	}
}
