// Stands in for Unity's UI text and its standard first-person controller.
namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
	}
}

namespace UnityStandardAssets.Characters.FirstPerson {
	public class FirstPersonController : UnityEngine.MonoBehaviour { }
}
