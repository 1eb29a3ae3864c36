using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The loading bar shown while a scene loads; the caller fills loadingSlider with the progress.
/// </summary>
public class LoadingUIController : MonoBehaviour {

	public Slider loadingSlider;

	public void Loading()
	{
		gameObject.SetActive(true);
		loadingSlider.value = 0f;
	}
}
