/*
 * Supplies job-status icons from the rcStatusImage resources, either as an Image or as GIF bytes.
 * Each byte array is built once, when the class is first used: its static initializer loads a
 * named image through LoadImage and encodes it with ByteImageConverter. GetStatusImageByteArray
 * then only picks a cached array, while GetStatusImage reads the resource again on every call.
 * Both methods map the same enum members to the same resource names and return null for anything
 * unmapped.
 */
using DevExpress.XtraEditors.Controls;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Drawing.Imaging;

namespace ZenmeMex.SQLSvr.Common
{
    public static class TJobStatus_Image
    {
        /// <summary>
        /// Members after imgIdxDefault (-1) number upward from 0: imgIdxWorking is 0, imgIdxWaiting
        /// 7, imgIdxWorking_AllRecords 8 and imgIdxAborted_FirstRecord 17, so inserting a member
        /// shifts every later value. The AllRecords and FirstRecord groups have no pausing or
        /// paused entries.
        /// </summary>
        public enum StatusImageIdx
        {
            imgIdxDefault = -1,
            imgIdxWorking,
            imgIdxCompleted,
            imgIdxReview,
            imgIdxPausing,
            imgIdxPaused,
            imgIdxAborting,
            imgIdxAborted,

            //...for grid level icon
            imgIdxWaiting,

            //...for icon on the left top corner of the report
            //...when report is showng records of all jobs
            imgIdxWorking_AllRecords,
            imgIdxCompleted_AllRecords,
            imgIdxReview_AllRecords,
            imgIdxAborting_AllRecords,
            imgIdxAborted_AllRecords,

            //...for icon on the left top corner of the report
            //...when report is showng records of up to specified jobs
            imgIdxWorking_FirstRecord,
            imgIdxCompleted_FirstRecord,
            imgIdxReview_FirstRecord,
            imgIdxAborting_FirstRecord,
            imgIdxAborted_FirstRecord
        }

        /// <summary>
        /// Static initializers run in text order, so this manager must stay declared above the
        /// byte-array fields; their initializers call LoadImage and would otherwise find it null.
        /// </summary>
        private static ResourceManager FrcStatusImageLocRM = new ResourceManager("ZenmeMex.SQLSvr.Common.rcStatusImage", Assembly.GetExecutingAssembly());

        /// <summary>
        /// Each array holds the resource image re-encoded as GIF. The waiting entry comes from the
        /// qso_JobsQueue resource rather than a name matching its state.
        /// </summary>
        private static byte[] imgByteArrayWorking = ByteImageConverter.ToByteArray( LoadImage("qso_working") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayCompleted = ByteImageConverter.ToByteArray(LoadImage("qso_completed") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayReview = ByteImageConverter.ToByteArray(LoadImage("qso_review") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayAborting = ByteImageConverter.ToByteArray(LoadImage("qso_aborting") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayAborted = ByteImageConverter.ToByteArray(LoadImage("qso_aborted") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayPausing = ByteImageConverter.ToByteArray(LoadImage("qso_pausing") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayPaused = ByteImageConverter.ToByteArray(LoadImage("qso_paused") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayWaiting = ByteImageConverter.ToByteArray(LoadImage("qso_JobsQueue") as Image, ImageFormat.Gif);

        /// <summary>
        /// The AllRecords and FirstRecord arrays follow the same pattern, one per corner-icon
        /// state.
        /// </summary>
        private static byte[] imgByteArrayWorking_AllRecords          = ByteImageConverter.ToByteArray(LoadImage("qso_working_AllRecords") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayCompleted_AllRecords        = ByteImageConverter.ToByteArray(LoadImage("qso_completed_AllRecords") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayReview_AllRecords           = ByteImageConverter.ToByteArray(LoadImage("qso_review_AllRecords") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayAborting_AllRecords         = ByteImageConverter.ToByteArray(LoadImage("qso_aborting_AllRecords") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayAborted_AllRecords          = ByteImageConverter.ToByteArray(LoadImage("qso_aborted_AllRecords") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayWorking_FirstRecord         = ByteImageConverter.ToByteArray(LoadImage("qso_working_FirstRecord") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayCompleted_FirstRecord       = ByteImageConverter.ToByteArray(LoadImage("qso_completed_FirstRecord") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayReview_FirstRecord          = ByteImageConverter.ToByteArray(LoadImage("qso_review_FirstRecord") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayAborting_FirstRecord        = ByteImageConverter.ToByteArray(LoadImage("qso_aborting_FirstRecord") as Image, ImageFormat.Gif);
        private static byte[] imgByteArrayAborted_FirstRecord         = ByteImageConverter.ToByteArray(LoadImage("qso_aborted_FirstRecord") as Image, ImageFormat.Gif);

        /// <summary>
        /// Returns the cached array itself, not a copy, so every caller shares it and writing into
        /// it changes what later calls get. imgIdxDefault and any value without a case fall through
        /// to null, for example (StatusImageIdx)20.
        /// </summary>
        public static byte[] GetStatusImageByteArray(StatusImageIdx ImageIndex)
        {
            switch (ImageIndex)
            {
                case StatusImageIdx.imgIdxWorking: return imgByteArrayWorking;
                case StatusImageIdx.imgIdxCompleted: return imgByteArrayCompleted;
                case StatusImageIdx.imgIdxReview: return imgByteArrayReview;
                case StatusImageIdx.imgIdxPausing: return imgByteArrayPausing;
                case StatusImageIdx.imgIdxPaused: return imgByteArrayPaused;
                case StatusImageIdx.imgIdxAborting: return imgByteArrayAborting;
                case StatusImageIdx.imgIdxAborted: return imgByteArrayAborted;
                case StatusImageIdx.imgIdxWaiting: return imgByteArrayWaiting;

                case StatusImageIdx.imgIdxWorking_AllRecords    : return imgByteArrayWorking_AllRecords;
                case StatusImageIdx.imgIdxCompleted_AllRecords  : return imgByteArrayCompleted_AllRecords;
                case StatusImageIdx.imgIdxReview_AllRecords     : return imgByteArrayReview_AllRecords;
                case StatusImageIdx.imgIdxAborting_AllRecords   : return imgByteArrayAborting_AllRecords;
                case StatusImageIdx.imgIdxAborted_AllRecords    : return imgByteArrayAborted_AllRecords;
                case StatusImageIdx.imgIdxWorking_FirstRecord   : return imgByteArrayWorking_FirstRecord;
                case StatusImageIdx.imgIdxCompleted_FirstRecord : return imgByteArrayCompleted_FirstRecord;
                case StatusImageIdx.imgIdxReview_FirstRecord    : return imgByteArrayReview_FirstRecord;
                case StatusImageIdx.imgIdxAborting_FirstRecord  : return imgByteArrayAborting_FirstRecord;
                case StatusImageIdx.imgIdxAborted_FirstRecord   : return imgByteArrayAborted_FirstRecord;
            }

            return null;
        }

        /// <summary>
        /// Loads the resource again on each call instead of using the cached arrays, so the caller
        /// gets the object as stored in the resources, not a GIF re-encoding. The name chosen for
        /// each member here must match the one used for it in the byte-array fields.
        /// </summary>
        public static System.Drawing.Image GetStatusImage(StatusImageIdx ImageIndex)
        {
            // Stays null for imgIdxDefault, for unmapped values, and for a resource that is
            // missing or not an Image, since the as cast yields null then.
            System.Drawing.Image x_Image = null;
            switch (ImageIndex)
            {
                case StatusImageIdx.imgIdxWorking: x_Image = LoadImage("qso_working") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxCompleted: x_Image = LoadImage("qso_completed") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxReview: x_Image = LoadImage("qso_review") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxPausing: x_Image = LoadImage("qso_pausing") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxPaused: x_Image = LoadImage("qso_paused") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxAborting: x_Image = LoadImage("qso_aborting") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxAborted: x_Image = LoadImage("qso_aborted") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxWaiting: x_Image = LoadImage("qso_JobsQueue") as System.Drawing.Image; break;

                // These resource names match the field initializers above one for one, so a rename
                // must change both places.
                case StatusImageIdx.imgIdxWorking_AllRecords    : x_Image = LoadImage("qso_working_AllRecords") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxCompleted_AllRecords  : x_Image = LoadImage("qso_completed_AllRecords") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxReview_AllRecords     : x_Image = LoadImage("qso_review_AllRecords") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxAborting_AllRecords   : x_Image = LoadImage("qso_aborting_AllRecords") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxAborted_AllRecords    : x_Image = LoadImage("qso_aborted_AllRecords") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxWorking_FirstRecord   : x_Image = LoadImage("qso_working_FirstRecord") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxCompleted_FirstRecord : x_Image = LoadImage("qso_completed_FirstRecord") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxReview_FirstRecord    : x_Image = LoadImage("qso_review_FirstRecord") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxAborting_FirstRecord  : x_Image = LoadImage("qso_aborting_FirstRecord") as System.Drawing.Image; break;
                case StatusImageIdx.imgIdxAborted_FirstRecord   : x_Image = LoadImage("qso_aborted_FirstRecord") as System.Drawing.Image; break;
            }

            return x_Image;
        }

		/// <summary>
		/// Looks aName up in this assembly's rcStatusImage resources using the current UI culture
		/// and returns the raw object, leaving the cast to Image to callers.
		/// </summary>
		private static object LoadImage(string aName)
		{
			// GetObject returns null when no resource has this name in the resolved set; either
			// way the result is passed back unchanged.
			object aImage = FrcStatusImageLocRM.GetObject(aName);
			if (aImage != null)
			{
				return aImage;
			}

			return null;
		}


    }

}
