/*
 * Chooses device-state pictures for the form according to the current UI type and the stored lock
 * status of each drive. The two radio-button handlers swap the all-devices picture between lock
 * and unlock images when their button becomes checked. SetRHDDriveIcon and SetODDDriveIcon each
 * read a stored lock status (RHDLockStatus or ODDLockStatus), pick one of three images for the
 * given UI type, and then check the radio button that matches that status. This keeps the picture
 * and the selection in agreement.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using obdaNo.Client;
using obdaNo.Serv.Interface;
using ellaVia.Properties;
using Framework.UIComponent;

namespace ellaVia
{
    public partial class obdaNo : FormEx
    {
        #region LockAll / UnlockAll Event

        /// <summary>
        /// CheckedChanged fires both when the button becomes checked and when it becomes unchecked.
        /// The guard on Checked means only the newly selected button changes the image, so
        /// switching from unlock to lock runs both handlers but sets the image once.
        /// </summary>
        private void radBtn_AllDevice_Lock_CheckedChanged(object sender, EventArgs e)
        {
            if (radBtn_AllDevice_Lock.Checked)
            {
                switch (CurUIType)
                {
                    case Enum.UIType.TravelMate_96DPI:
                        picBox_AllDevices.Image = Resources.TM_96_LockAll;
                        break;
                    case Enum.UIType.TravelMate_120DPI:
                        picBox_AllDevices.Image = Resources.TM_120_LockAll;
                        break;
                    case Enum.UIType.Aspire_96DPI:
                        picBox_AllDevices.Image = Resources.AS_96_LockAll;
                        break;
                    case Enum.UIType.Aspire_120DPI:
                        picBox_AllDevices.Image = Resources.AS_120_LockAll;
                        break;
                    // Any UI type outside the four listed falls back to the TravelMate 96 DPI
                    // image, so the picture box is still given a lock image when CurUIType holds
                    // an unexpected value.
                    default:
                        picBox_AllDevices.Image = Resources.TM_96_LockAll;
                        break;
                }
            }
        }

        /// <summary>
        /// Counterpart of the lock handler. When unlock is selected, the lock handler also runs for
        /// the button being unchecked, but its guard makes it do nothing, so only this handler sets
        /// the image.
        /// </summary>
        private void radBtn_AllDevice_Unlock_CheckedChanged(object sender, EventArgs e)
        {
            if (radBtn_AllDevice_Unlock.Checked)
            {
                switch (CurUIType)
                {
                    case Enum.UIType.TravelMate_96DPI:
                        picBox_AllDevices.Image = Resources.TM_96_UnlockAll;
                        break;
                    case Enum.UIType.TravelMate_120DPI:
                        picBox_AllDevices.Image = Resources.TM_120_UnlockAll;
                        break;
                    case Enum.UIType.Aspire_96DPI:
                        picBox_AllDevices.Image = Resources.AS_96_UnlockAll;
                        break;
                    case Enum.UIType.Aspire_120DPI:
                        picBox_AllDevices.Image = Resources.AS_120_UnlockAll;
                        break;
                    // Same fallback as in the lock handler: an unlisted UI type shows the
                    // TravelMate 96 DPI unlock image.
                    default:
                        picBox_AllDevices.Image = Resources.TM_96_UnlockAll;
                        break;
                }
            }
        }

        #endregion

        /// <summary>
        /// RHDLockStatus must be set before calling, because both the image and the radio selection
        /// come from it; uiType only chooses which image set to use. Unlike the all-devices
        /// handlers, this switch has no default. An unlisted UI type therefore leaves picBox_RHD
        /// unchanged, while the radio button below is still updated.
        /// </summary>
        private void SetRHDDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:
                    if (RHDLockStatus == LockStatus.Unlock)
                    {
                        picBox_RHD.Image = Resources.TM_96_RM_U;
                    }
                    else if (RHDLockStatus == LockStatus.LockedOut)
                    {
                        picBox_RHD.Image = Resources.TM_96_RM_L;
                    }
                    else
                    {
                        picBox_RHD.Image = Resources.TM_96_RM_R;
                    }
                    break;
                case Enum.UIType.TravelMate_120DPI:
                    if (RHDLockStatus == LockStatus.Unlock)
                    {
                        picBox_RHD.Image = Resources.TM_120_RM_U;
                    }
                    else if (RHDLockStatus == LockStatus.LockedOut)
                    {
                        picBox_RHD.Image = Resources.TM_120_RM_L;
                    }
                    else
                    {
                        picBox_RHD.Image = Resources.TM_120_RM_R;
                    }
                    break;
                case Enum.UIType.Aspire_96DPI:
                    if (RHDLockStatus == LockStatus.Unlock)
                    {
                        picBox_RHD.Image = Resources.AS_96_RM_U;
                    }
                    else if (RHDLockStatus == LockStatus.LockedOut)
                    {
                        picBox_RHD.Image = Resources.AS_96_RM_L;
                    }
                    else
                    {
                        picBox_RHD.Image = Resources.AS_96_RM_R;
                    }
                    break;
                case Enum.UIType.Aspire_120DPI:
                    if (RHDLockStatus == LockStatus.Unlock)
                    {
                        picBox_RHD.Image = Resources.AS_120_RM_U;
                    }
                    else if (RHDLockStatus == LockStatus.LockedOut)
                    {
                        picBox_RHD.Image = Resources.AS_120_RM_L;
                    }
                    else
                    {
                        picBox_RHD.Image = Resources.AS_120_RM_R;
                    }
                    break;
            }

            
            // The radio selection is made after the switch and does not depend on uiType, so it is
            // updated even when no image was set. Its three branches test the same status values
            // in the same order as the image branches, keeping the selection consistent with the
            // picture.
            if (RHDLockStatus == LockStatus.Unlock)
            {
                radBtn_RHD_Unlock.Checked = true;
            }
            else if (RHDLockStatus == LockStatus.LockedOut)
            {
                radBtn_RHD_Lock.Checked = true;
            }
            else
            {
                radBtn_RHD_RdOnly.Checked = true;
            }
        }

        /// <summary>
        /// Same steps as SetRHDDriveIcon, but driven by ODDLockStatus and updating picBox_ODD and
        /// the ODD radio buttons. An unlisted UI type again leaves the image as it was.
        /// </summary>
        private void SetODDDriveIcon(Enum.UIType uiType)
        {
            switch (uiType)
            {
                case Enum.UIType.TravelMate_96DPI:
                    if (ODDLockStatus == LockStatus.Unlock)
                    {
                        picBox_ODD.Image = Resources.TM_96_OP_U;
                    }
                    else if (ODDLockStatus == LockStatus.LockedOut)
                    {
                        picBox_ODD.Image = Resources.TM_96_OP_L;
                    }
                    else
                    {
                        picBox_ODD.Image = Resources.TM_96_OP_R;
                    }
                    break;
                case Enum.UIType.TravelMate_120DPI:
                    if (ODDLockStatus == LockStatus.Unlock)
                    {
                        picBox_ODD.Image = Resources.TM_120_OP_U;
                    }
                    else if (ODDLockStatus == LockStatus.LockedOut)
                    {
                        picBox_ODD.Image = Resources.TM_120_OP_L;
                    }
                    else
                    {
                        picBox_ODD.Image = Resources.TM_120_OP_R;
                    }
                    break;
                case Enum.UIType.Aspire_96DPI:
                    if (ODDLockStatus == LockStatus.Unlock)
                    {
                        picBox_ODD.Image = Resources.AS_96_OP_U;
                    }
                    else if (ODDLockStatus == LockStatus.LockedOut)
                    {
                        picBox_ODD.Image = Resources.AS_96_OP_L;
                    }
                    else
                    {
                        picBox_ODD.Image = Resources.AS_96_OP_R;
                    }
                    break;
                case Enum.UIType.Aspire_120DPI:
                    if (ODDLockStatus == LockStatus.Unlock)
                    {
                        picBox_ODD.Image = Resources.AS_120_OP_U;
                    }
                    else if (ODDLockStatus == LockStatus.LockedOut)
                    {
                        picBox_ODD.Image = Resources.AS_120_OP_L;
                    }
                    else
                    {
                        picBox_ODD.Image = Resources.AS_120_OP_R;
                    }
                    break;
            }

           
            // Run after the image switch and for every UI type. Unlock checks the unlock button,
            // LockedOut checks the lock button, and any other value checks the read-only button.
            if (ODDLockStatus == LockStatus.Unlock)
            {
                radBtn_ODD_Unlock.Checked = true;
            }
            else if (ODDLockStatus == LockStatus.LockedOut)
            {
                radBtn_ODD_Lock.Checked = true;
            }
            else
            {
                radBtn_ODD_RdOnly.Checked = true;
            }
        }
    }
}
