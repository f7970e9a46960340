namespace IGCGeFlight
{
    public partial class GEOverlay
    {
        /// <summary>
        /// Toggle codes of GoogleEarthApi.toggleVisibility: hide, show, flip.
        /// </summary>
        public enum VisFlags { VIS_off = 0, VIS_on = 1, VIS_toggle = 2 }
    }
}
