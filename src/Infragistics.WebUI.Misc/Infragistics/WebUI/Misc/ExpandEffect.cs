namespace Infragistics.WebUI.Misc
{
	/// <summary>
	/// Specifies the effect applied when collapsing or expanding a WebPanel
	/// </summary>
	public enum ExpandEffect {
		/// <summary>
		/// Vertical movement is applied with no fading
		/// </summary>
		Slide,
		/// <summary>
		/// Opacity changes to create a fading effect.
		/// </summary>
		Fade,
		/// <summary>
		/// Opacity and vertical movement simultaneously occur.
		/// </summary>
		SlideFade }
}
