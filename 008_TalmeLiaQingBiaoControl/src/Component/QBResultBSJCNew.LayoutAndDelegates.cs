using DSkin.Controls;
using System.Runtime.CompilerServices;

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJCNew : QBResultBSJC
    {
        public delegate void InitCheckResultDelegate();
        public delegate void SetCheckResultDelegate(string lbl, bool isFit);
        /// <summary>
        /// Casts control to a Windows Forms Control, so any other object throws InvalidCastException; performLayout
        /// is passed straight to ResumeLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResumeControlLayout(object control, bool performLayout)
        {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }
    }
}
