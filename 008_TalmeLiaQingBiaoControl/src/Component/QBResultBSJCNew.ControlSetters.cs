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
        /// Every helper here takes its target as object and casts it inside, so a wrong type shows
        /// up only at run time as an InvalidCastException, and a null target passes the cast and
        /// then fails on the member access. This one needs an ImportExcel. A null string passes the
        /// cast unchanged to ImportAll.
        /// </summary>
        internal static void RunImportAll(object d, object e, int f)
        {
            ((ImportExcel) d).ImportAll((String) e, (int) f);
        }

        /// <summary>
        /// Dispose(bool) is protected, so this class is the only place it can be reached from. True
        /// is the path from Dispose(), where managed members may be released. False is the
        /// finalizer path.
        /// </summary>
        internal static void CallDispose(object d, bool e)
        {
            ((QBResultBSJCNew) d).Dispose((bool) e);
        }

        /// <summary>
        /// Suspends are counted, so each call needs its own ResumeLayout before layout runs again.
        /// </summary>
        internal static void SuspendControlLayout(object d)
        {
            ((global::System.Windows.Forms.Control) d).SuspendLayout();
        }

        /// <summary>
        /// Balance this with FinishInit on the same object. Properties set in between may not take
        /// effect until EndInit.
        /// </summary>
        internal static void StartInitialization(object d)
        {
            ((ISupportInitialize) d).BeginInit();
        }

        /// <summary>
        /// This has the same effect as SuspendControlLayout and adds to the same suspension count.
        /// </summary>
        internal static void PauseControlLayout(object d)
        {
            ((global::System.Windows.Forms.Control) d).SuspendLayout();
        }

        internal static Color GetWhiteColor()
        {
            return Color.White;
        }

        internal static void SetBackColor(object d, Color e)
        {
            ((global::System.Windows.Forms.Control) d).BackColor = (Color) e;
        }

        internal static void SetTabBitmapCache(object d, bool e)
        {
            ((DSkinTabControl) d).BitmapCache = (bool) e;
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        /// <summary>
        /// The arguments are alpha, red, green and blue, in that order, each 0 to 255. A value
        /// outside that range throws ArgumentException. For example, (128, 255, 255, 255) gives
        /// white at about half opacity, and alpha 0 is fully transparent whatever the other three
        /// are.
        /// </summary>
        internal static Color MakeArgbColor(int d, int e, int f, int g)
        {
            return Color.FromArgb((int) d, (int) e, (int) f, (int) g);
        }

        /// <summary>
        /// The array is cast as given, so null reaches the tab control unchanged.
        /// </summary>
        internal static void SetTabHoverBackColors(object d, object e)
        {
            ((DSkinTabControl) d).HoverBackColors = (Color[]) e;
        }

        internal static void SetTabItemBackgroundImage(object d, object e)
        {
            ((DSkinTabControl) d).ItemBackgroundImage = (Image) e;
        }

        internal static void SetTabItemBackgroundImageHover(object d, object e)
        {
            ((DSkinTabControl) d).ItemBackgroundImageHover = (Image) e;
        }

        internal static void SetTabItemBackgroundImageSelected(object d, object e)
        {
            ((DSkinTabControl) d).ItemBackgroundImageSelected = (Image) e;
        }

        internal static void SetControlName(object d, object e)
        {
            ((global::System.Windows.Forms.Control) d).Name = (string) e;
        }

        internal static void SetTabNormalBackColors(object d, object e)
        {
            ((DSkinTabControl) d).NormalBackColors = (Color[]) e;
        }

        internal static void SetTabPageImagePosition(object d, ePageImagePosition e)
        {
            ((DSkinTabControl) d).PageImagePosition = (ePageImagePosition) e;
        }

        internal static void SetTabSelectedBackColors(object d, object e)
        {
            ((DSkinTabControl) d).SelectedBackColors = (Color[]) e;
        }

        internal static void SetControlSize(object d, Size e)
        {
            ((global::System.Windows.Forms.Control) d).Size = (Size) e;
        }

        /// <summary>
        /// The cast is to TabControl rather than DSkinTabControl, so any TabControl is accepted.
        /// </summary>
        internal static void SetTabSizeMode(object d, global::System.Windows.Forms.TabSizeMode e)
        {
            ((TabControl) d).SizeMode = (TabSizeMode) e;
        }

        internal static void SetControlTabIndex(object d, int e)
        {
            ((global::System.Windows.Forms.Control) d).TabIndex = (int) e;
        }

        internal static Color GetBlackColor()
        {
            return Color.Black;
        }

        internal static void SetUpdownArrowNormalColor(object d, Color e)
        {
            ((DSkinTabControl) d).UpdownBtnArrowNormalColor = (Color) e;
        }

        internal static Color GetGrayColor()
        {
            return Color.Gray;
        }

        internal static void SetUpdownArrowPressColor(object d, Color e)
        {
            ((DSkinTabControl) d).UpdownBtnArrowPressColor = (Color) e;
        }

        internal static void SetUpdownBackColor(object d, Color e)
        {
            ((DSkinTabControl) d).UpdownBtnBackColor = (Color) e;
        }

        internal static void SetUpdownBorderColor(object d, Color e)
        {
            ((DSkinTabControl) d).UpdownBtnBorderColor = (Color) e;
        }

        /// <summary>
        /// A non-None Dock makes Anchor ignored, and setting Anchor afterwards resets Dock to None.
        /// So whichever of the two is set last decides.
        /// </summary>
        internal static void SetControlDock(object d, DockStyle e)
        {
            ((global::System.Windows.Forms.Control) d).Dock = (DockStyle) e;
        }

        internal static void SetTabPageLocation(object d, Point e)
        {
            ((TabPage) d).Location = (Point) e;
        }

        internal static void SetTabPageTabIndex(object d, int e)
        {
            ((TabPage) d).TabIndex = (int) e;
        }

        internal static void SetTabPageItemImage(object d, object e)
        {
            ((DSkinTabPage) d).TabItemImage = (Image) e;
        }

        internal static object GetHandCursor()
        {
            return Cursors.Hand;
        }

        internal static void SetBaseControlCursor(object d, object e)
        {
            ((DSkinBaseControl) d).Cursor = (Cursor) e;
        }

        internal static object GetImportImage()
        {
            return global::TalmeLia.QingBiao.Control.Properties.Resources.imgImport;
        }

        internal static void SetPictureBoxImage(object d, object e)
        {
            ((DSkinPictureBox) d).Image = (Image) e;
        }

        internal static void SetPictureBoxImages(object d, object e)
        {
            ((DSkinPictureBox) d).Images = (Image[]) e;
        }

        /// <summary>
        /// Each call adds another subscription, so attaching the same handler twice runs it twice
        /// per click. Nothing here removes a handler.
        /// </summary>
        internal static void AttachMouseClick(object d, object e)
        {
            ((global::System.Windows.Forms.Control) d).MouseClick += (MouseEventHandler) e;
        }

        internal static void SetTreeItemBackColorHover(object d, Color e)
        {
            ((DSkinTreeView) d).ItemBackColorHover = (Color) e;
        }

        internal static void SetTreeItemBorderColorHover(object d, Color e)
        {
            ((DSkinTreeView) d).ItemBorderColorHover = (Color) e;
        }

        internal static void SetTreeItemSelectedBackColor(object d, Color e)
        {
            ((DSkinTreeView) d).ItemSelectedBackColor = (Color) e;
        }

        internal static void SetTreeItemSelectedBorderColor(object d, Color e)
        {
            ((DSkinTreeView) d).ItemSelectedBorderColor = (Color) e;
        }

        /// <summary>
        /// The result comes back as object and must be cast to its button type before its
        /// properties can be set.
        /// </summary>
        internal static object GetGridBackPageButton(object d)
        {
            return ((DSkinGridList) d).BackPageButton;
        }

        internal static void SetDuiButtonBaseColor(object d, Color e)
        {
            ((DuiButton) d).BaseColor = (Color) e;
        }

        internal static void SetDuiButtonBorderColor(object d, Color e)
        {
            ((DuiButton) d).ButtonBorderColor = (Color) e;
        }

        internal static void SetDuiControlCursor(object d, object e)
        {
            ((DuiBaseControl) d).Cursor = (Cursor) e;
        }

        internal static void SetDuiControlFont(object d, object e)
        {
            ((DuiBaseControl) d).Font = (Font) e;
        }

        internal static void SetDuiButtonHoverColor(object d, Color e)
        {
            ((DuiButton) d).HoverColor = (Color) e;
        }

        internal static void SetDuiButtonPureColor(object d, bool e)
        {
            ((DuiButton) d).IsPureColor = (bool) e;
        }

        internal static void SetDuiControlLocation(object d, global::System.Drawing.Point e)
        {
            ((DuiBaseControl) d).Location = (Point) e;
        }

        internal static void SetDuiControlName(object d, object e)
        {
            ((DuiBaseControl) d).Name = (string) e;
        }

        internal static void SetDuiButtonPressColor(object d, Color e)
        {
            ((DuiButton) d).PressColor = (Color) e;
        }

        internal static void SetDuiButtonRadius(object d, int e)
        {
            ((DuiButton) d).Radius = (int) e;
        }

        internal static void SetDuiControlSize(object d, Size e)
        {
            ((DuiBaseControl) d).Size = (Size) e;
        }

        internal static void SetDuiControlText(object d, object e)
        {
            ((DuiBaseControl) d).Text = (string) e;
        }

        internal static void SetDuiLabelTextAlign(object d, ContentAlignment e)
        {
            ((DuiLabel) d).TextAlign = (ContentAlignment) e;
        }

        internal static void SetDuiLabelTextRenderMode(object d, global::System.Drawing.Text.TextRenderingHint e)
        {
            ((DuiLabel) d).TextRenderMode = (global::System.Drawing.Text.TextRenderingHint) e;
        }

        /// <summary>
        /// Borders has to be a class, because setting a property on an unboxed struct would not
        /// compile. So the colour setters below change the control's own borders.
        /// </summary>
        internal static object GetControlBorders(object d)
        {
            return ((DSkinBaseControl) d).Borders;
        }

        /// <summary>
        /// d must be the object returned by GetControlBorders, not the control itself.
        /// </summary>
        internal static void SetBordersLeftColor(object d, Color e)
        {
            ((Borders) d).LeftColor = (Color) e;
        }

        internal static void SetBordersRightColor(object d, Color e)
        {
            ((Borders) d).RightColor = (Color) e;
        }

        internal static void SetBordersTopColor(object d, Color e)
        {
            ((Borders) d).TopColor = (Color) e;
        }

        internal static void SetGridColumnHeaderBrush(object d, object e)
        {
            ((DSkinGridList) d).ColumnHeaderBrush = (DSkinBrush) e;
        }

        internal static void SetGridColumnHeaderPressBrush(object d, object e)
        {
            ((DSkinGridList) d).ColumnHeaderPressBrush = (DSkinBrush) e;
        }

        internal static void SetGridColumnHeight(object d, int e)
        {
            ((DSkinGridList) d).ColumnHeight = (int) e;
        }

        internal static void SetGridDoubleItemsBackColor(object d, Color e)
        {
            ((DSkinGridList) d).DoubleItemsBackColor = (Color) e;
        }

        internal static void SetGridEnabledOrder(object d, bool e)
        {
            ((DSkinGridList) d).EnabledOrder = (bool) e;
        }

        internal static void SetGridEnablePage(object d, bool e)
        {
            ((DSkinGridList) d).EnablePage = (bool) e;
        }

        internal static object GetGridFirstPageButton(object d)
        {
            return ((DSkinGridList) d).FirstPageButton;
        }

        internal static void SetControlFont(object d, object e)
        {
            ((global::System.Windows.Forms.Control) d).Font = (Font) e;
        }

        internal static void SetControlForeColor(object d, Color e)
        {
            ((global::System.Windows.Forms.Control) d).ForeColor = (Color) e;
        }

        internal static object GetGridGoPageButton(object d)
        {
            return ((DSkinGridList) d).GoPageButton;
        }

        internal static void SetGridLineColor(object d, Color e)
        {
            ((DSkinGridList) d).GridLineColor = (Color) e;
        }

        internal static void SetGridHeaderFont(object d, object e)
        {
            ((DSkinGridList) d).HeaderFont = (Font) e;
        }

        internal static void SetGridHeaderForeColor(object d, Color e)
        {
            ((DSkinGridList) d).HeaderForeColor = (Color) e;
        }

        internal static object GetGridHScrollBar(object d)
        {
            return ((DSkinGridList) d).HScrollBar;
        }

        internal static void SetDuiControlAutoSize(object d, bool e)
        {
            ((DuiBaseControl) d).AutoSize = (bool) e;
        }

        internal static void SetDuiScrollBarFillet(object d, bool e)
        {
            ((DuiScrollBar) d).Fillet = (bool) e;
        }

        internal static void SetDuiScrollBarOrientation(object d, global::System.Windows.Forms.Orientation e)
        {
            ((DuiScrollBar) d).Orientation = (global::System.Windows.Forms.Orientation) e;
        }

        internal static void SetDuiScrollBarPartitionWidth(object d, global::System.Windows.Forms.Padding e)
        {
            ((DuiScrollBar) d).ScrollBarPartitionWidth = (global::System.Windows.Forms.Padding) e;
        }

        internal static void SetDuiControlVisible(object d, bool e)
        {
            ((DuiBaseControl) d).Visible = (bool) e;
        }

        internal static object GetGridLastPageButton(object d)
        {
            return ((DSkinGridList) d).LastPageButton;
        }

        internal static object GetGridNextPageButton(object d)
        {
            return ((DSkinGridList) d).NextPageButton;
        }

        internal static void SetGridPageSize(object d, int e)
        {
            ((DSkinGridList) d).PageSize = (int) e;
        }

        /// <summary>
        /// The value must be a DSkinGridListRow or null. Any other type throws on the cast.
        /// </summary>
        internal static void SetGridSelectedItem(object d, object e)
        {
            ((DSkinGridList) d).SelectedItem = (DSkinGridListRow) e;
        }

        internal static void SetDuiControlBitmapCache(object d, bool e)
        {
            ((DuiBaseControl) d).BitmapCache = (bool) e;
        }

        internal static void SetDuiScrollBarLargeChange(object d, int e)
        {
            ((DuiScrollBar) d).LargeChange = (int) e;
        }

        internal static void SetDuiControlMargin(object d, global::System.Windows.Forms.Padding e)
        {
            ((DuiBaseControl) d).Margin = (global::System.Windows.Forms.Padding) e;
        }

        internal static void SetDuiScrollBarMaximum(object d, int e)
        {
            ((DuiScrollBar) d).Maximum = (int) e;
        }

        internal static void SetDuiScrollBarSmallChange(object d, int e)
        {
            ((DuiScrollBar) d).SmallChange = (int) e;
        }

        internal static void SetBlendColorValue(object d, Color e)
        {
            ((BlendColor) d).Color = (Color) e;
        }

        internal static void SetBlendColorPosition(object d, float e)
        {
            ((BlendColor) d).Position = (float) e;
        }

        /// <summary>
        /// This adds to whatever the collection already holds rather than replacing it.
        /// </summary>
        internal static void AddBlendColorRange(object d, object e)
        {
            ((global::DSkin.Common.Collection<BlendColor>) d).AddRange((BlendColor[]) e);
        }

        internal static void SetGradientGammaCorrection(object d, bool e)
        {
            ((DSkinLinearGradientBrush) d).GammaCorrection = (bool) e;
        }

        internal static void SetGradientWidth(object d, int e)
        {
            ((DSkinLinearGradientBrush) d).Width = (int) e;
        }

        internal static void SetGradientWrapMode(object d, global::System.Drawing.Drawing2D.WrapMode e)
        {
            ((DSkinLinearGradientBrush) d).WrapMode = (global::System.Drawing.Drawing2D.WrapMode) e;
        }

        internal static object GetBsjcRightImage()
        {
            return global::TalmeLia.QingBiao.Control.Properties.Resources.BSJCRight;
        }

        internal static void SetControlBackgroundImage(object d, object e)
        {
            ((global::System.Windows.Forms.Control) d).BackgroundImage = (Image) e;
        }

        /// <summary>
        /// Setting this clears any Dock set earlier through SetControlDock.
        /// </summary>
        internal static void SetControlAnchor(object d, global::System.Windows.Forms.AnchorStyles e)
        {
            ((global::System.Windows.Forms.Control) d).Anchor = (AnchorStyles) e;
        }

        /// <summary>
        /// This returns null when no resource has that name, and a null name throws
        /// ArgumentNullException. A missing resource passes as null through casts such as the one
        /// in SetPanelRightBottom.
        /// </summary>
        internal static object GetResourceObject(object d, object e)
        {
            return ((global::System.Resources.ResourceManager) d).GetObject((string) e);
        }

        internal static void SetPanelRightBottom(object d, object e)
        {
            ((DSkinPanel) d).RightBottom = (Image) e;
        }

        internal static void SetContainerAutoScaleMode(object d, global::System.Windows.Forms.AutoScaleMode e)
        {
            ((ContainerControl) d).AutoScaleMode = (AutoScaleMode) e;
        }

        internal static object GetChildControls(object d)
        {
            return ((global::System.Windows.Forms.Control) d).Controls;
        }

        /// <summary>
        /// This does the same as SetControlName.
        /// </summary>
        internal static void SetControlIdentifier(object d, object e)
        {
            ((global::System.Windows.Forms.Control) d).Name = (string) e;
        }

        /// <summary>
        /// This does the same as SetControlSize.
        /// </summary>
        internal static void SetControlExtent(object d, Size e)
        {
            ((global::System.Windows.Forms.Control) d).Size = (Size) e;
        }

        /// <summary>
        /// Load fires once, before the control is first shown. A handler attached after that does
        /// not run for this instance.
        /// </summary>
        internal static void AttachUserControlLoad(object d, object e)
        {
            ((UserControl) d).Load += (EventHandler) e;
        }

        /// <summary>
        /// Passing false resumes without an immediate layout pass, so ApplyControlLayout has to
        /// follow on the outermost control. Otherwise the pending layout waits until something else
        /// triggers it.
        /// </summary>
        internal static void ResumeControlLayout2(object d, bool e)
        {
            ((global::System.Windows.Forms.Control) d).ResumeLayout((bool) e);
        }

        /// <summary>
        /// This closes the batch opened by StartInitialization on the same object.
        /// </summary>
        internal static void FinishInit(object d)
        {
            ((ISupportInitialize) d).EndInit();
        }

        /// <summary>
        /// This runs the single layout pass after ResumeControlLayout2(false). While layout is
        /// still suspended it only records a pending layout until the matching resume.
        /// </summary>
        internal static void ApplyControlLayout(object d)
        {
            ((global::System.Windows.Forms.Control) d).PerformLayout();
        }
    }
}
