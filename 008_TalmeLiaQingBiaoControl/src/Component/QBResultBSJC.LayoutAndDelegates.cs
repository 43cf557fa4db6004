/*
 * Static helpers cast an object to a WinForms Control and lay it out or resume its layout; two
 * delegate types describe a parameterless initialiser and a setter taking a label and fit flag.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJC : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// The cast throws InvalidCastException when the argument is not a Control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PerformControlLayout(object control)
        {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }

        /// <summary>
        /// Passing true also applies layout requests held since SuspendLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        public delegate void InitCheckResultDelegate();
        public delegate void SetCheckResultDelegate(string lbl, bool isFit);
    }
}
