// Stand-in for Unity's UI classes (UnityEngine.UI): plain components that keep their state.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		/// <summary>Stand-in only: the alpha that the last CrossFadeAlpha fades to.</summary>
		public float alpha = 1;

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
	}
}
