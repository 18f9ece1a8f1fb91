/*
 * Only declares an event whose handler returns the data bytes for an attachment ID.
 */
namespace SysPreviewControls.Classes
{
    public class AttachmentPresenter
    {
        public delegate byte[] GetAttachmentData(object SelectedAttachmentID);
        public event GetAttachmentData EventGetSelectedAttachmentData;
    }
}
