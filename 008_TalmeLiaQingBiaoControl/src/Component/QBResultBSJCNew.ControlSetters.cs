/*
 * Static one-line adapters that take controls, components and values as object, cast each to a
 * concrete WinForms or DSkin type, and read or write a single member. A designer-style setup can
 * run through them in order: StartInitialization and SuspendControlLayout first, then the property
 * setters, then FinishInit, ResumeControlLayout2 and ApplyControlLayout. No fields exist, so
 * nothing is shared between calls, and each call touches only the object passed in. A wrong
 * runtime type makes the cast throw InvalidCastException. With a null target the member access
 * throws NullReferenceException.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSkin;
using DSkin.Common;
using DSkin.Controls;
using DSkin.DirectUI;
using Alvorio.QB.QingBiaoBizlogic;

#endregion

namespace TalmeLia.QingBiao.Control.Component
{
    public partial class QBResultBSJCNew : QBResultBSJC
    {
        /// <summary>
        /// Forwards filePath and type unchanged to ImportExcel.ImportAll. filePath must be a string
        /// or null, since any other type makes the cast throw before the import begins.
        /// </summary>
        internal static void RunImportAll(object importExcel, object filePath, int type)
        {
            ((ImportExcel) importExcel).ImportAll((String) filePath, type);
        }

        /// <summary>
        /// Gives static code inside the class access to the protected Dispose(bool) of a
        /// QBResultBSJCNew. Under the standard dispose pattern, true means managed members may be
        /// released as well.
        /// </summary>
        internal static void CallDispose(object control, bool disposing)
        {
            ((QBResultBSJCNew) control).Dispose(disposing);
        }

        /// <summary>
        /// Raises the control's layout-suspend count so that each property change doesn't trigger a
        /// relayout. It needs a matching ResumeControlLayout2 call, or layout stays suspended for
        /// that control.
        /// </summary>
        internal static void SuspendControlLayout(object control)
        {
            ((global::System.Windows.Forms.Control) control).SuspendLayout();
        }

        /// <summary>
        /// Opens an ISupportInitialize batch. Pair it with FinishInit on the same component after
        /// its properties are set, because the component may hold back work until EndInit.
        /// </summary>
        internal static void StartInitialization(object component)
        {
            ((ISupportInitialize) component).BeginInit();
        }

        /// <summary>
        /// Makes the same call as SuspendControlLayout. Each call adds one to the suspend count, so
        /// two suspends on one control need two resumes.
        /// </summary>
        internal static void PauseControlLayout(object control)
        {
            ((global::System.Windows.Forms.Control) control).SuspendLayout();
        }

        /// <summary>
        /// Returns a named color. Named colors compare equal only to other named colors, not to
        /// FromArgb values with the same components.
        /// </summary>
        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void SetBackColor(object control, Color value)
        {
            ((global::System.Windows.Forms.Control) control).BackColor = value;
        }

        /// <summary>
        /// BitmapCache belongs to DSkin, so the target must be a DSkinTabControl, not a plain
        /// TabControl.
        /// </summary>
        internal static void SetTabBitmapCache(object control, bool value)
        {
            ((DSkinTabControl) control).BitmapCache = value;
        }

        internal static Color GetTransparentColor()
        {
            // Transparent has alpha 0. A plain WinForms control throws ArgumentException when this
            // is assigned as its BackColor, unless the control has SupportsTransparentBackColor
            // enabled.
            return Color.Transparent;
        }

        /// <summary>
        /// Each component must be in 0 to 255, or Color.FromArgb throws ArgumentException. For
        /// example, (128, 255, 0, 0) gives red at about half opacity.
        /// </summary>
        internal static Color MakeArgbColor(int alpha, int red, int green, int blue)
        {
            return Color.FromArgb(alpha, red, green, blue);
        }

        /// <summary>
        /// value must be a Color[] or null; any other array type fails the cast.
        /// </summary>
        internal static void SetTabHoverBackColors(object control, object value)
        {
            ((DSkinTabControl) control).HoverBackColors = (Color[]) value;
        }

        internal static void SetTabItemBackgroundImage(object control, object value)
        {
            ((DSkinTabControl) control).ItemBackgroundImage = (Image) value;
        }

        internal static void SetTabItemBackgroundImageHover(object control, object value)
        {
            ((DSkinTabControl) control).ItemBackgroundImageHover = (Image) value;
        }

        internal static void SetTabItemBackgroundImageSelected(object control, object value)
        {
            ((DSkinTabControl) control).ItemBackgroundImageSelected = (Image) value;
        }

        /// <summary>
        /// Name is the key used when the parent's Controls collection is searched by key.
        /// </summary>
        internal static void SetControlName(object control, object value)
        {
            ((global::System.Windows.Forms.Control) control).Name = (string) value;
        }

        internal static void SetTabNormalBackColors(object control, object value)
        {
            ((DSkinTabControl) control).NormalBackColors = (Color[]) value;
        }

        /// <summary>
        /// ePageImagePosition is a DSkin enum, so no cast is needed for the value, only for the
        /// control.
        /// </summary>
        internal static void SetTabPageImagePosition(object control, ePageImagePosition value)
        {
            ((DSkinTabControl) control).PageImagePosition = value;
        }

        internal static void SetTabSelectedBackColors(object control, object value)
        {
            ((DSkinTabControl) control).SelectedBackColors = (Color[]) value;
        }

        internal static void SetControlSize(object control, Size value)
        {
            ((global::System.Windows.Forms.Control) control).Size = value;
        }

        /// <summary>
        /// The parameter already has the System.Windows.Forms.TabSizeMode type, so casting the
        /// value changes nothing. This works on any TabControl, not only the DSkin one.
        /// </summary>
        internal static void SetTabSizeMode(object control, global::System.Windows.Forms.TabSizeMode value)
        {
            ((TabControl) control).SizeMode = (TabSizeMode) value;
        }

        internal static void SetControlTabIndex(object control, int value)
        {
            ((global::System.Windows.Forms.Control) control).TabIndex = value;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static void SetUpdownArrowNormalColor(object control, Color value)
        {
            ((DSkinTabControl) control).UpdownBtnArrowNormalColor = value;
        }

        internal static Color GetGrayColor()
        {
            return Color.Gray;
        }

        internal static void SetUpdownArrowPressColor(object control, Color value)
        {
            ((DSkinTabControl) control).UpdownBtnArrowPressColor = value;
        }

        internal static void SetUpdownBackColor(object control, Color value)
        {
            ((DSkinTabControl) control).UpdownBtnBackColor = value;
        }

        internal static void SetUpdownBorderColor(object control, Color value)
        {
            ((DSkinTabControl) control).UpdownBtnBorderColor = value;
        }

        /// <summary>
        /// The parent's layout applies Dock, so while the parent's layout is suspended the control
        /// keeps its old bounds until layout resumes.
        /// </summary>
        internal static void SetControlDock(object control, DockStyle value)
        {
            ((global::System.Windows.Forms.Control) control).Dock = value;
        }

        /// <summary>
        /// Targets TabPage. A page hosted in a tab control normally gets its bounds from the tab
        /// control's own layout, which overrides this location.
        /// </summary>
        internal static void SetTabPageLocation(object control, Point value)
        {
            ((TabPage) control).Location = value;
        }

        internal static void SetTabPageTabIndex(object control, int value)
        {
            ((TabPage) control).TabIndex = value;
        }

        internal static void SetTabPageItemImage(object control, object value)
        {
            ((DSkinTabPage) control).TabItemImage = (Image) value;
        }

        /// <summary>
        /// Cursors.Hand is a shared stock cursor. It is returned as object for SetBaseControlCursor
        /// or SetDuiControlCursor, which cast it back to Cursor.
        /// </summary>
        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        internal static void SetBaseControlCursor(object control, object value)
        {
            ((DSkinBaseControl) control).Cursor = (Cursor) value;
        }

        /// <summary>
        /// Reads the imgImport entry through the project's Resources class and returns it as object
        /// for setters such as SetPictureBoxImage.
        /// </summary>
        internal static object GetImportImage()
        {
            return global::TalmeLia.QingBiao.Control.Properties.Resources.imgImport;
        }

        internal static void SetPictureBoxImage(object control, object value)
        {
            ((DSkinPictureBox) control).Image = (Image) value;
        }

        /// <summary>
        /// The cast succeeds only if the array's runtime type is Image[] or a derived array. An
        /// object[] holding images still throws.
        /// </summary>
        internal static void SetPictureBoxImages(object control, object value)
        {
            ((DSkinPictureBox) control).Images = (Image[]) value;
        }

        /// <summary>
        /// Adds the handler rather than replacing it, so attaching the same handler twice runs it
        /// twice per click. handler must be a MouseEventHandler; a plain EventHandler fails the
        /// cast.
        /// </summary>
        internal static void AttachMouseClick(object control, object handler)
        {
            ((global::System.Windows.Forms.Control) control).MouseClick += (MouseEventHandler) handler;
        }

        internal static void SetTreeItemBackColorHover(object control, Color value)
        {
            ((DSkinTreeView) control).ItemBackColorHover = value;
        }

        internal static void SetTreeItemBorderColorHover(object control, Color value)
        {
            ((DSkinTreeView) control).ItemBorderColorHover = value;
        }

        internal static void SetTreeItemSelectedBackColor(object control, Color value)
        {
            ((DSkinTreeView) control).ItemSelectedBackColor = value;
        }

        internal static void SetTreeItemSelectedBorderColor(object control, Color value)
        {
            ((DSkinTreeView) control).ItemSelectedBorderColor = value;
        }

        /// <summary>
        /// Hands back the grid's own pager button as object. The Dui setters cast it to DuiButton
        /// or DuiBaseControl, so styling it succeeds only if the button is of that type.
        /// </summary>
        internal static object GetGridBackPageButton(object control)
        {
            return ((DSkinGridList) control).BackPageButton;
        }

        internal static void SetDuiButtonBaseColor(object control, Color value)
        {
            ((DuiButton) control).BaseColor = value;
        }

        internal static void SetDuiButtonBorderColor(object control, Color value)
        {
            ((DuiButton) control).ButtonBorderColor = value;
        }

        internal static void SetDuiControlCursor(object control, object value)
        {
            ((DuiBaseControl) control).Cursor = (Cursor) value;
        }

        internal static void SetDuiControlFont(object control, object value)
        {
            ((DuiBaseControl) control).Font = (Font) value;
        }

        internal static void SetDuiButtonHoverColor(object control, Color value)
        {
            ((DuiButton) control).HoverColor = value;
        }

        internal static void SetDuiButtonPureColor(object control, bool value)
        {
            ((DuiButton) control).IsPureColor = value;
        }

        internal static void SetDuiControlLocation(object control, global::System.Drawing.Point value)
        {
            ((DuiBaseControl) control).Location = (Point) value;
        }

        internal static void SetDuiControlName(object control, object value)
        {
            ((DuiBaseControl) control).Name = (string) value;
        }

        internal static void SetDuiButtonPressColor(object control, Color value)
        {
            ((DuiButton) control).PressColor = value;
        }

        internal static void SetDuiButtonRadius(object control, int value)
        {
            ((DuiButton) control).Radius = value;
        }

        internal static void SetDuiControlSize(object control, Size value)
        {
            ((DuiBaseControl) control).Size = value;
        }

        internal static void SetDuiControlText(object control, object value)
        {
            ((DuiBaseControl) control).Text = (string) value;
        }

        internal static void SetDuiLabelTextAlign(object control, ContentAlignment value)
        {
            ((DuiLabel) control).TextAlign = value;
        }

        /// <summary>
        /// TextRenderingHint selects the GDI+ text quality for the label, such as AntiAlias or
        /// ClearTypeGridFit.
        /// </summary>
        internal static void SetDuiLabelTextRenderMode(object control, global::System.Drawing.Text.TextRenderingHint value)
        {
            ((DuiLabel) control).TextRenderMode = value;
        }

        /// <summary>
        /// This getter is the only source here for the object that the SetBorders setters expect.
        /// </summary>
        internal static object GetControlBorders(object control)
        {
            return ((DSkinBaseControl) control).Borders;
        }

        /// <summary>
        /// borders must be the object returned by GetControlBorders, not the control itself.
        /// </summary>
        internal static void SetBordersLeftColor(object borders, Color value)
        {
            ((Borders) borders).LeftColor = value;
        }

        /// <summary>
        /// Like the left setter, this needs the Borders object. Only left, right and top colors
        /// have setters here, so the bottom color keeps whatever value the control already had.
        /// </summary>
        internal static void SetBordersRightColor(object borders, Color value)
        {
            ((Borders) borders).RightColor = value;
        }

        internal static void SetBordersTopColor(object borders, Color value)
        {
            ((Borders) borders).TopColor = value;
        }

        /// <summary>
        /// value must be a DSkinBrush or a subtype of it, otherwise the cast throws.
        /// </summary>
        internal static void SetGridColumnHeaderBrush(object control, object value)
        {
            ((DSkinGridList) control).ColumnHeaderBrush = (DSkinBrush) value;
        }

        internal static void SetGridColumnHeaderPressBrush(object control, object value)
        {
            ((DSkinGridList) control).ColumnHeaderPressBrush = (DSkinBrush) value;
        }

        internal static void SetGridColumnHeight(object control, int value)
        {
            ((DSkinGridList) control).ColumnHeight = value;
        }

        internal static void SetGridDoubleItemsBackColor(object control, Color value)
        {
            ((DSkinGridList) control).DoubleItemsBackColor = value;
        }

        internal static void SetGridEnabledOrder(object control, bool value)
        {
            ((DSkinGridList) control).EnabledOrder = value;
        }

        /// <summary>
        /// When paging is on, the value passed to SetGridPageSize is the page size the grid uses.
        /// </summary>
        internal static void SetGridEnablePage(object control, bool value)
        {
            ((DSkinGridList) control).EnablePage = value;
        }

        internal static object GetGridFirstPageButton(object control)
        {
            return ((DSkinGridList) control).FirstPageButton;
        }

        internal static void SetControlFont(object control, object value)
        {
            ((global::System.Windows.Forms.Control) control).Font = (Font) value;
        }

        internal static void SetControlForeColor(object control, Color value)
        {
            ((global::System.Windows.Forms.Control) control).ForeColor = value;
        }

        internal static object GetGridGoPageButton(object control)
        {
            return ((DSkinGridList) control).GoPageButton;
        }

        internal static void SetGridLineColor(object control, Color value)
        {
            ((DSkinGridList) control).GridLineColor = value;
        }

        internal static void SetGridHeaderFont(object control, object value)
        {
            ((DSkinGridList) control).HeaderFont = (Font) value;
        }

        internal static void SetGridHeaderForeColor(object control, Color value)
        {
            ((DSkinGridList) control).HeaderForeColor = value;
        }

        internal static object GetGridHScrollBar(object control)
        {
            return ((DSkinGridList) control).HScrollBar;
        }

        internal static void SetDuiControlAutoSize(object control, bool value)
        {
            ((DuiBaseControl) control).AutoSize = value;
        }

        internal static void SetDuiScrollBarFillet(object control, bool value)
        {
            ((DuiScrollBar) control).Fillet = value;
        }

        internal static void SetDuiScrollBarOrientation(object control, global::System.Windows.Forms.Orientation value)
        {
            ((DuiScrollBar) control).Orientation = value;
        }

        /// <summary>
        /// The value is a Padding with four sides (left, top, right, bottom) rather than a single
        /// width.
        /// </summary>
        internal static void SetDuiScrollBarPartitionWidth(object control, global::System.Windows.Forms.Padding value)
        {
            ((DuiScrollBar) control).ScrollBarPartitionWidth = value;
        }

        internal static void SetDuiControlVisible(object control, bool value)
        {
            ((DuiBaseControl) control).Visible = value;
        }

        internal static object GetGridLastPageButton(object control)
        {
            return ((DSkinGridList) control).LastPageButton;
        }

        internal static object GetGridNextPageButton(object control)
        {
            return ((DSkinGridList) control).NextPageButton;
        }

        internal static void SetGridPageSize(object control, int value)
        {
            ((DSkinGridList) control).PageSize = value;
        }

        /// <summary>
        /// value must be a DSkinGridListRow or null.
        /// </summary>
        internal static void SetGridSelectedItem(object control, object value)
        {
            ((DSkinGridList) control).SelectedItem = (DSkinGridListRow) value;
        }

        internal static void SetDuiControlBitmapCache(object control, bool value)
        {
            ((DuiBaseControl) control).BitmapCache = value;
        }

        internal static void SetDuiScrollBarLargeChange(object control, int value)
        {
            ((DuiScrollBar) control).LargeChange = value;
        }

        internal static void SetDuiControlMargin(object control, global::System.Windows.Forms.Padding value)
        {
            ((DuiBaseControl) control).Margin = value;
        }

        /// <summary>
        /// Together with SetDuiScrollBarLargeChange and SetDuiScrollBarSmallChange, this sets the
        /// scroll range and step sizes of the DuiScrollBar.
        /// </summary>
        internal static void SetDuiScrollBarMaximum(object control, int value)
        {
            ((DuiScrollBar) control).Maximum = value;
        }

        internal static void SetDuiScrollBarSmallChange(object control, int value)
        {
            ((DuiScrollBar) control).SmallChange = value;
        }

        /// <summary>
        /// Despite the parameter name, the target is a BlendColor stop, not a control.
        /// </summary>
        internal static void SetBlendColorValue(object control, Color value)
        {
            ((BlendColor) control).Color = value;
        }

        internal static void SetBlendColorPosition(object control, float value)
        {
            ((BlendColor) control).Position = value;
        }

        /// <summary>
        /// collection must be a DSkin.Common.Collection&lt;BlendColor&gt; and value must be a
        /// BlendColor[]. Either mismatch throws before anything is added.
        /// </summary>
        internal static void AddBlendColorRange(object collection, object value)
        {
            ((global::DSkin.Common.Collection<BlendColor>) collection).AddRange((BlendColor[]) value);
        }

        internal static void SetGradientGammaCorrection(object control, bool value)
        {
            ((DSkinLinearGradientBrush) control).GammaCorrection = value;
        }

        internal static void SetGradientWidth(object control, int value)
        {
            ((DSkinLinearGradientBrush) control).Width = value;
        }

        /// <summary>
        /// WrapMode is the GDI+ setting for how the gradient repeats outside its area, for example
        /// Tile or TileFlipX.
        /// </summary>
        internal static void SetGradientWrapMode(object control, global::System.Drawing.Drawing2D.WrapMode value)
        {
            ((DSkinLinearGradientBrush) control).WrapMode = value;
        }

        internal static object GetBsjcRightImage()
        {
            return global::TalmeLia.QingBiao.Control.Properties.Resources.BSJCRight;
        }

        internal static void SetControlBackgroundImage(object control, object value)
        {
            ((global::System.Windows.Forms.Control) control).BackgroundImage = (Image) value;
        }

        internal static void SetControlAnchor(object control, global::System.Windows.Forms.AnchorStyles value)
        {
            ((global::System.Windows.Forms.Control) control).Anchor = (AnchorStyles) value;
        }

        /// <summary>
        /// ResourceManager.GetObject returns null when no resource has that name. A receiving
        /// setter such as SetPanelRightBottom then assigns null instead of failing.
        /// </summary>
        internal static object GetResourceObject(object resourceManager, object name)
        {
            return ((global::System.Resources.ResourceManager) resourceManager).GetObject((string) name);
        }

        internal static void SetPanelRightBottom(object control, object value)
        {
            ((DSkinPanel) control).RightBottom = (Image) value;
        }

        /// <summary>
        /// Requires a ContainerControl, such as a UserControl. The value cast does nothing because
        /// the parameter already has the AutoScaleMode type.
        /// </summary>
        internal static void SetContainerAutoScaleMode(object control, global::System.Windows.Forms.AutoScaleMode value)
        {
            ((ContainerControl) control).AutoScaleMode = (AutoScaleMode) value;
        }

        /// <summary>
        /// Returns the live ControlCollection. Adding a control to it makes this control that
        /// control's parent.
        /// </summary>
        internal static object GetChildControls(object control)
        {
            return ((global::System.Windows.Forms.Control) control).Controls;
        }

        /// <summary>
        /// Has the same effect as SetControlName.
        /// </summary>
        internal static void SetControlIdentifier(object control, object value)
        {
            ((global::System.Windows.Forms.Control) control).Name = (string) value;
        }

        /// <summary>
        /// Has the same effect as SetControlSize.
        /// </summary>
        internal static void SetControlExtent(object control, Size value)
        {
            ((global::System.Windows.Forms.Control) control).Size = value;
        }

        /// <summary>
        /// handler must be an EventHandler. Load fires once, before the control is first shown, so
        /// a handler attached after that point doesn't run.
        /// </summary>
        internal static void AttachUserControlLoad(object control, object handler)
        {
            ((UserControl) control).Load += (EventHandler) handler;
        }

        /// <summary>
        /// Lowers the suspend count by one. With false, no layout runs even when the count reaches
        /// zero, so call ApplyControlLayout afterwards to apply pending changes.
        /// </summary>
        internal static void ResumeControlLayout2(object control, bool value)
        {
            ((global::System.Windows.Forms.Control) control).ResumeLayout(value);
        }

        /// <summary>
        /// Closes the batch opened by StartInitialization on the same component. Call it once all
        /// the component's properties are set.
        /// </summary>
        internal static void FinishInit(object component)
        {
            ((ISupportInitialize) component).EndInit();
        }

        /// <summary>
        /// Forces a layout pass, but only when the suspend count is zero. While any suspend is
        /// still open the pass is deferred, so call this after every matching resume.
        /// </summary>
        internal static void ApplyControlLayout(object control)
        {
            ((global::System.Windows.Forms.Control) control).PerformLayout();
        }
    }
}
