/*
 * Subscribes the designer form's handlers to the events of its controls, its helper objects and
 * the drawing panel from SYRALIO. Controls in hover lists get both Control_MouseEnter and
 * Control_MouseLeave, and each handler learns which control raised the event only from its sender
 * argument. Most commands are reachable from an mnu control and a matching tbt control, and both
 * are bound to the same handler so either route runs identical code. Every control field used here
 * must already exist when AddHandler runs, because reading a null field and applying += to its
 * event throws NullReferenceException.
 */
using System;
using System.Windows.Forms;
using SYRALIO;
using System;
using System.Management;

namespace Escape
{
    public partial class frmDesigner
    {
        /// <summary>
        /// Adds every subscription the form uses, in one pass. Each += adds a new delegate and
        /// never replaces an old one, so a second call would make every handler below run twice per
        /// event. The hover lists, the Click lists and the drawing panel list are independent, so
        /// their order inside this method does not matter.
        /// </summary>
        private void AddHandler()
        {
            // Hover entry for the mnu and tbt pairs of the file commands. Both members of each
            // pair send the same handler, and Control_MouseEnter can tell them apart only through
            // sender, so anything it does per control has to be keyed on the sender object.
            this.mnuNew.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tbtNew.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuOpen.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tbtOpen.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuOverWrite.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tbtOverWrite.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuSave.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tbtSave.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuPrint.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tbtPrint.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuInfo.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tbtInfo.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // The base-line generation pair gets the same hover wiring as the file commands; its
            // Click wiring further down also sends both members to one handler.
            this.mnuGenerateBaseLines.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tbtGenerateBaseLines.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // Image menu entries: the parent mnuImage and its three children each get hover entry,
            // while only the three children get Click handlers further down.
            this.mnuImage.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuInsertImage.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuAdjustImage.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuDeleteImage.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // mnuMasterTable and mnuMtDirectionCoef are in the hover lists, but the Click section
            // binds no handler to them; only the C and H entries of the direction coefficient
            // group get Click handlers there.
            this.mnuSkinList.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuFixtureList.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuLicenseKey.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuConfig.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMasterTable.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMtInsulationGrade.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMtSurfaceHeatResistor.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMtHeatConductivity.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMtAreaRatio.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMtDirectionCoef.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMtDirectionCoefC.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMtDirectionCoefH.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMtSkin.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMtFixture.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuImportFixture.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // The three recent-file entries get hover here and later share mnuRecentFile_Click, so
            // adding a fourth entry means adding it to the enter list, the leave list and the
            // Click list.
            this.mnuRecentFile0.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuRecentFile1.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuRecentFile2.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuQuit.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // Show-all and hide-all each pair an mnu item with an lnk control; both members of a
            // pair are hovered here and bound to the same Click handler further down.
            this.mnuShowAll.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lnkCheckOn.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuHideAll.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.lnkCheckOff.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // Layer visibility controls come in mnuShow and chk pairs, one pair per layer, and
            // each member gets its own hover subscription. The same pairs later feed
            // LayerStatus_Changed.
            this.mnuShowBaseLine.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkBaseLine.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowSubLine.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkSubLine.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowOutline.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkOutline.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowRoofSubLine.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkRoofSubLine.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowRoof.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkRoof.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowCeiling.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkCeiling.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowFloor.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkFloor.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowEarth.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkEarth.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowFootingWall.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkFootingWall.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowWall.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkWall.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowColumn.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkColumn.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowText.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkText.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowImageData.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkImageData.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowUpper.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkUpper.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuShowLower.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.chkLower.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // Area and multi selection entries, including their parent items mnuSelectArea and
            // mnuSelectMulti, which later get no Click handler of their own.
            this.mnuSelectArea.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuAreaMove.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuAreaCopy.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuAreaDelete.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuSelectMulti.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMultiMove.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMultiCopy.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuMultiDelete.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // mnuAllMove and mnuStretch have no tbt partner, so each has a single hover
            // subscription.
            this.mnuAllMove.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuStretch.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // Undo and redo hover; these two pairs are later bound both to their Click handlers
            // and, through m_Urm, to the stack-change events.
            this.mnuUndo.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tbtUndo.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuRedo.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.tbtRedo.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // Measurement entries. The parent mnuMeasure gets hover only, while its four children
            // also get Click handlers below.
            this.mnuMeasure.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuDistanceFromPtoP.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuDistanceFromLtoL.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuAngle.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuArea.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // Zoom entries; mnuZoom is a parent with hover only, mnuAreaZoom and mnuDisplayAll get
            // Click handlers later.
            this.mnuZoom.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuAreaZoom.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuDisplayAll.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // Help entries at the end of the menu hover list.
            this.mnuManual.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuTutorialVideo.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.mnuVersion.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // The tab control and the mode radio buttons get hover too. rdoRoofSubLine is absent
            // from this list and from the leave list, so hovering it never reaches
            // Control_MouseEnter or Control_MouseLeave.
            this.tab.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoBaseLine.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoSubLine.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoOutline.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoRoof.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoCeiling.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoFloor.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoEarth.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoFootingWall.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoWall.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoColumn.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.rdoText.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // The five edit buttons finish the hover entry list.
            this.btnAdd.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.btnEdit.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.btnMove.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.btnCopy.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            this.btnDelete.MouseEnter += new System.EventHandler(this.Control_MouseEnter);
            // The leave list mirrors the enter list control for control. The two lists have to
            // stay in step: a control added to only one of them fires only half of the hover pair,
            // so whatever Control_MouseEnter does for it is never followed by Control_MouseLeave.
            this.mnuNew.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tbtNew.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuOpen.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tbtOpen.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuOverWrite.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tbtOverWrite.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuSave.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tbtSave.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuPrint.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tbtPrint.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuInfo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tbtInfo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuGenerateBaseLines.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tbtGenerateBaseLines.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuImage.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuInsertImage.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuAdjustImage.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuDeleteImage.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            // Same order as in the enter list, so comparing the two blocks line by line shows
            // whether any control is missing from one side.
            this.mnuSkinList.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuFixtureList.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuLicenseKey.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuConfig.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMasterTable.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMtInsulationGrade.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMtSurfaceHeatResistor.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMtHeatConductivity.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMtAreaRatio.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMtDirectionCoef.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMtDirectionCoefC.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMtDirectionCoefH.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMtSkin.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMtFixture.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuImportFixture.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuRecentFile0.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuRecentFile1.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuRecentFile2.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuQuit.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            // Show-all and hide-all members leave-wired in pairs, matching the enter list.
            this.mnuShowAll.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lnkCheckOn.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuHideAll.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.lnkCheckOff.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            // Layer pairs leave-wired in the same order as their enter lines.
            this.mnuShowBaseLine.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkBaseLine.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowSubLine.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkSubLine.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowOutline.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkOutline.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowRoofSubLine.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkRoofSubLine.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowRoof.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkRoof.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowCeiling.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkCeiling.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowFloor.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkFloor.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowEarth.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkEarth.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowFootingWall.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkFootingWall.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowWall.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkWall.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowColumn.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkColumn.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowText.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkText.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowImageData.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkImageData.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowUpper.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkUpper.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuShowLower.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.chkLower.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            // Selection, move, copy, delete and stretch entries leave-wired, matching their enter
            // lines.
            this.mnuSelectArea.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuAreaMove.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuAreaCopy.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuAreaDelete.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuSelectMulti.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMultiMove.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMultiCopy.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMultiDelete.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuAllMove.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuStretch.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            // Undo and redo pairs, mirrored from the enter list.
            this.mnuUndo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tbtUndo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuRedo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.tbtRedo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuMeasure.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuDistanceFromPtoP.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuDistanceFromLtoL.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuAngle.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuArea.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuZoom.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuAreaZoom.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuDisplayAll.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuManual.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuTutorialVideo.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.mnuVersion.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            // The tab and the mode radio buttons, again without rdoRoofSubLine.
            this.tab.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoBaseLine.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoSubLine.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoOutline.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoRoof.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoCeiling.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoFloor.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoEarth.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoFootingWall.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoWall.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoColumn.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.rdoText.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            // Edit buttons close the leave list; this is the last hover subscription.
            this.btnAdd.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.btnEdit.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.btnMove.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.btnCopy.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            this.btnDelete.MouseLeave += new System.EventHandler(this.Control_MouseLeave);
            // MouseWheel is subscribed on the form itself, not on dp, so frmDesigner_MouseWheel
            // receives wheel events that reach the form, with the MouseEventArgs for the form.
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.frmDesigner_MouseWheel);
            // Switching tabs raises SelectedIndexChanged once per change of index; selecting the
            // tab that is already current raises nothing.
            this.tab.SelectedIndexChanged += new System.EventHandler(this.tab_SelectedIndexChanged);
            // Seven mode radio buttons use CheckedChanged. Where radio buttons share a container
            // with auto-check on, one becoming checked unchecks the previous one and both raise
            // CheckedChanged, so Mode_Changed can run twice per switch and has to check which
            // sender is now checked. CheckedChanged also fires when code sets Checked.
            this.rdoBaseLine.CheckedChanged += new System.EventHandler(this.Mode_Changed);
            this.rdoSubLine.CheckedChanged += new System.EventHandler(this.Mode_Changed);
            this.rdoOutline.CheckedChanged += new System.EventHandler(this.Mode_Changed);
            this.rdoFootingWall.CheckedChanged += new System.EventHandler(this.Mode_Changed);
            this.rdoWall.CheckedChanged += new System.EventHandler(this.Mode_Changed);
            this.rdoColumn.CheckedChanged += new System.EventHandler(this.Mode_Changed);
            this.rdoText.CheckedChanged += new System.EventHandler(this.Mode_Changed);
            // Roof, ceiling, floor and earth use Click instead of CheckedChanged, so rdo_Click
            // runs on every user click, including a click on a button that is already checked. It
            // does not run when code sets Checked. These four never reach Mode_Changed from this
            // wiring.
            this.rdoRoof.Click += new System.EventHandler(this.rdo_Click);
            this.rdoCeiling.Click += new System.EventHandler(this.rdo_Click);
            this.rdoFloor.Click += new System.EventHandler(this.rdo_Click);
            this.rdoEarth.Click += new System.EventHandler(this.rdo_Click);
            // Each layer feeds LayerStatus_Changed twice: through Click on the mnuShow item and
            // through CheckedChanged on the chk box. CheckedChanged also fires when code sets
            // Checked, so if the handler copies state from one member of a pair to the other by
            // setting chk.Checked, that assignment raises the event again and re-enters
            // LayerStatus_Changed.
            this.mnuShowBaseLine.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkBaseLine.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowSubLine.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkSubLine.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowOutline.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkOutline.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowRoofSubLine.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkRoofSubLine.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowRoof.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkRoof.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowCeiling.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkCeiling.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowFloor.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkFloor.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowEarth.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkEarth.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowFootingWall.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkFootingWall.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowWall.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkWall.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowColumn.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkColumn.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowText.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkText.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            // The upper and lower pairs and the image data pair go to the same LayerStatus_Changed
            // as the building layers, so that handler has to recognise these senders as well.
            this.mnuShowUpper.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkUpper.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowLower.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkLower.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            this.mnuShowImageData.Click += new System.EventHandler(this.LayerStatus_Changed);
            this.chkImageData.CheckedChanged += new System.EventHandler(this.LayerStatus_Changed);
            // rdoRoofSubLine has its own Click handler instead of rdo_Click or Mode_Changed. The
            // three ctm items for eave, angle and ridge sub lines each get a separate handler.
            this.rdoRoofSubLine.Click += new System.EventHandler(this.rdoRoofSubLine_Click);
            this.ctmEaveSubLine.Click += new System.EventHandler(this.ctmEaveSubLine_Click);
            this.ctmAngleSubLine.Click += new System.EventHandler(this.ctmAngleSubLine_Click);
            this.ctmRidgeSubLine.Click += new System.EventHandler(this.ctmRidgeSubLine_Click);
            // Each edit button has its own Click handler; none of them shares one with a menu
            // item.
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // Rectangle and polygon ctm items each have their own handler.
            this.ctmRectangle.Click += new System.EventHandler(this.ctmRectangle_Click);
            this.ctmPolygon.Click += new System.EventHandler(this.ctmPolygon_Click);
            // Command pairs: the mnu and tbt controls of each command point at the one mnu
            // handler, so a change to a command only has to be made in one method and both routes
            // stay identical.
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            this.tbtNew.Click += new System.EventHandler(this.mnuNew_Click);
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            this.tbtOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            this.tbtSave.Click += new System.EventHandler(this.mnuSave_Click);
            this.mnuOverWrite.Click += new System.EventHandler(this.mnuOverWrite_Click);
            this.tbtOverWrite.Click += new System.EventHandler(this.mnuOverWrite_Click);
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            this.tbtPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            this.mnuInfo.Click += new System.EventHandler(this.mnuInfo_Click);
            this.tbtInfo.Click += new System.EventHandler(this.mnuInfo_Click);
            this.mnuGenerateBaseLines.Click += new System.EventHandler(this.mnuGenerateBaseLines_Click);
            this.tbtGenerateBaseLines.Click += new System.EventHandler(this.mnuGenerateBaseLines_Click);
            // Image commands have no tbt partner, so each handler has one source.
            this.mnuInsertImage.Click += new System.EventHandler(this.mnuInsertImage_Click);
            this.mnuAdjustImage.Click += new System.EventHandler(this.mnuAdjustImage_Click);
            this.mnuDeleteImage.Click += new System.EventHandler(this.mnuDeleteImage_Click);
            // List, license key and config entries each have a single source.
            this.mnuSkinList.Click += new System.EventHandler(this.mnuSkinList_Click);
            this.mnuFixtureList.Click += new System.EventHandler(this.mnuFixtureList_Click);
            this.mnuLicenseKey.Click += new System.EventHandler(this.mnuLicenseKey_Click);
            this.mnuConfig.Click += new System.EventHandler(this.mnuConfig_Click);
            // Master table entries. mnuMtDirectionCoefC and mnuMtDirectionCoefH share
            // mnuMtDirectionCoef_Click, so that handler can learn whether it was called for C or H
            // only from sender.
            this.mnuMtInsulationGrade.Click += new System.EventHandler(this.mnuMtInsulationGrade_Click);
            this.mnuMtSurfaceHeatResistor.Click += new System.EventHandler(this.mnuMtSurfaceHeatResistor_Click);
            this.mnuMtHeatConductivity.Click += new System.EventHandler(this.mnuMtHeatConductivity_Click);
            this.mnuMtAreaRatio.Click += new System.EventHandler(this.mnuMtAreaRatio_Click);
            this.mnuMtDirectionCoefC.Click += new System.EventHandler(this.mnuMtDirectionCoef_Click);
            this.mnuMtDirectionCoefH.Click += new System.EventHandler(this.mnuMtDirectionCoef_Click);
            this.mnuMtSkin.Click += new System.EventHandler(this.mnuMtSkin_Click);
            this.mnuMtFixture.Click += new System.EventHandler(this.mnuMtFixture_Click);
            // Fixture import has one source and its own handler.
            this.mnuImportFixture.Click += new System.EventHandler(this.mnuImportFixture_Click);
            // All three recent-file entries share one handler, which has to tell from sender which
            // entry was clicked.
            this.mnuRecentFile0.Click += new System.EventHandler(this.mnuRecentFile_Click);
            this.mnuRecentFile1.Click += new System.EventHandler(this.mnuRecentFile_Click);
            this.mnuRecentFile2.Click += new System.EventHandler(this.mnuRecentFile_Click);
            // Quit has a single menu source.
            this.mnuQuit.Click += new System.EventHandler(this.mnuQuit_Click);
            // Show-all and hide-all are each reachable from an mnu item and an lnk control bound
            // to one handler.
            this.mnuShowAll.Click += new System.EventHandler(this.mnuShowAll_Click);
            this.lnkCheckOn.Click += new System.EventHandler(this.mnuShowAll_Click);
            this.mnuHideAll.Click += new System.EventHandler(this.mnuHideAll_Click);
            this.lnkCheckOff.Click += new System.EventHandler(this.mnuHideAll_Click);
            // Area and multi selection operations, plus whole move and stretch, each have a
            // dedicated handler and one source.
            this.mnuAreaMove.Click += new System.EventHandler(this.mnuAreaMove_Click);
            this.mnuAreaCopy.Click += new System.EventHandler(this.mnuAreaCopy_Click);
            this.mnuAreaDelete.Click += new System.EventHandler(this.mnuAreaDelete_Click);
            this.mnuMultiMove.Click += new System.EventHandler(this.mnuMultiMove_Click);
            this.mnuMultiCopy.Click += new System.EventHandler(this.mnuMultiCopy_Click);
            this.mnuMultiDelete.Click += new System.EventHandler(this.mnuMultiDelete_Click);
            this.mnuAllMove.Click += new System.EventHandler(this.mnuAllMove_Click);
            this.mnuStretch.Click += new System.EventHandler(this.mnuStretch_Click);
            // Undo and redo each get an mnu and tbt source, matching their hover wiring.
            this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            this.tbtUndo.Click += new System.EventHandler(this.mnuUndo_Click);
            this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);
            this.tbtRedo.Click += new System.EventHandler(this.mnuRedo_Click);
            // Elevation, Excel and outer table commands get Click handlers only; none of these
            // five controls is in either hover list, so Control_MouseEnter and Control_MouseLeave
            // never run for them.
            this.mnuElevation.Click += new System.EventHandler(this.mnuElevation_Click);
            this.tbtElevation.Click += new System.EventHandler(this.mnuElevation_Click);
            this.mnuExcel.Click += new System.EventHandler(this.mnuExcel_Click);
            this.tbtExcel.Click += new System.EventHandler(this.mnuExcel_Click);
            this.mnuOuterTable.Click += new System.EventHandler(this.mnuOuterTable_Click);
            // The four measurement commands each have their own handler; dp reports the end of a
            // measurement through FinishMeasuring below.
            this.mnuDistanceFromPtoP.Click += new System.EventHandler(this.mnuDistanceFromPtoP_Click);
            this.mnuDistanceFromLtoL.Click += new System.EventHandler(this.mnuDistanceFromLtoL_Click);
            this.mnuAngle.Click += new System.EventHandler(this.mnuAngle_Click);
            this.mnuArea.Click += new System.EventHandler(this.mnuArea_Click);
            // Area zoom and display-all each have one source.
            this.mnuAreaZoom.Click += new System.EventHandler(this.mnuAreaZoom_Click);
            this.mnuDisplayAll.Click += new System.EventHandler(this.mnuDisplayAll_Click);
            // Help commands complete the menu Click wiring.
            this.mnuManual.Click += new System.EventHandler(this.mnuManual_Click);
            this.mnuTutorialVideo.Click += new System.EventHandler(this.mnuTutorialVideo_Click);
            this.mnuVersion.Click += new System.EventHandler(this.mnuVersion_Click);
            // pd_PrintPage runs once for each page printed; through the PrintPageEventHandler
            // signature it receives a PrintPageEventArgs, which carries the page Graphics and the
            // HasMorePages flag that decides whether another page follows.
            this.pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
            // Subscribing to Tick does not start tm; tm_Tick runs only while tm is enabled, once
            // per interval.
            this.tm.Tick += new System.EventHandler(this.tm_Tick);
            // m_Urm raises separate events for the undo stack and the redo stack, each with its
            // own handler, so a change to one stack reaches only the handler for that stack.
            this.m_Urm.UndoStackChanged += new System.EventHandler(this.Urm_UndoStackChanged);
            this.m_Urm.RedoStackChanged += new System.EventHandler(this.Urm_RedoStackChanged);
            // Standard control events of dp: Resize, MouseMove, MouseUp and MouseClick. No
            // MouseDown handler is attached here.
            this.dp.Resize += new System.EventHandler(this.dp_Resize);
            this.dp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dp_MouseMove);
            this.dp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dp_MouseUp);
            this.dp.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dp_MouseClick);
            // Events raised by the drawing panel itself. The Drawn events report newly drawn
            // geometry, and the Selected events report a hit on an existing line, polygon, string,
            // base line or general object. The delegate types come from SYRALIO.DrawingPanel, so the
            // handler signatures must match those types exactly.
            this.dp.BaseLineSelected += new SYRALIO.DrawingPanel.ObjectSelectedEventHandler(this.dp_BaseLineSelected);
            // Drawn events for points, lines, rectangles and polygons all use
            // ObjectDrawnEventHandler, each with a handler of its own.
            this.dp.PointDrawn += new SYRALIO.DrawingPanel.ObjectDrawnEventHandler(this.dp_PointDrawn);
            this.dp.LineDrawn += new SYRALIO.DrawingPanel.ObjectDrawnEventHandler(this.dp_LineDrawn);
            // Selection events use ObjectSelectedEventHandler, the same type as BaseLineSelected
            // above, and each has its own handler.
            this.dp.LineSelected += new SYRALIO.DrawingPanel.ObjectSelectedEventHandler(this.dp_LineSelected);
            this.dp.RectangleDrawn += new SYRALIO.DrawingPanel.ObjectDrawnEventHandler(this.dp_RectangleDrawn);
            this.dp.PolygonDrawn += new SYRALIO.DrawingPanel.ObjectDrawnEventHandler(this.dp_PolygonDrawn);
            this.dp.PolygonSelected += new SYRALIO.DrawingPanel.ObjectSelectedEventHandler(this.dp_PolygonSelected);
            this.dp.StringSelected += new SYRALIO.DrawingPanel.ObjectSelectedEventHandler(this.dp_StringSelected);
            this.dp.ObjectSelected += new SYRALIO.DrawingPanel.ObjectSelectedEventHandler(this.dp_ObjectSelected);
            // FinishMeasuring has its own delegate type, FinishMeasuringEventHandler, so
            // dp_FinishMeasuring must match that signature rather than those of the drawn or
            // selected handlers.
            this.dp.FinishMeasuring += new SYRALIO.DrawingPanel.FinishMeasuringEventHandler(this.dp_FinishMeasuring);
            // The four BeforeAdd events for lines, rectangles, polygons and strings all use
            // ObjectBeforeAddEventHandler, and each is routed to a separate handler; this is the
            // last subscription AddHandler makes.
            this.dp.LinesBeforeAdd += new SYRALIO.DrawingPanel.ObjectBeforeAddEventHandler(this.dp_LinesBeforeAdd);
            this.dp.RectanglesBeforeAdd += new SYRALIO.DrawingPanel.ObjectBeforeAddEventHandler(this.dp_RectanglesBeforeAdd);
            this.dp.PolygonsBeforeAdd += new SYRALIO.DrawingPanel.ObjectBeforeAddEventHandler(this.dp_PolygonsBeforeAdd);
            this.dp.StringsBeforeAdd += new SYRALIO.DrawingPanel.ObjectBeforeAddEventHandler(this.dp_StringsBeforeAdd);
        }
    }
}
