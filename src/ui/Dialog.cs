namespace ui{
    /// <summary>
    /// A form that closes by hiding itself.
    /// </summary>
    public class Dialog : Form {

        /// <summary>
        /// A plain dialog has nothing to set up; a dialog that has calls this from its own Awake.
        /// </summary>
        protected void Awake() {
        }

        public void clickCancel() {
            hide();
        }
    }
}
