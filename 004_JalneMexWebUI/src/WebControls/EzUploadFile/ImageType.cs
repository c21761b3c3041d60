/*
 * Holds one file type for the upload control as a name and a value, and lets it take part in view
 * state. SaveViewState packs the two strings into a Pair, and LoadViewState expects that same Pair
 * back, reading First as the name and Second as the value.
 */
using System.Web.UI;

namespace JalneMex.Web.UI.WebControls.EzUploadFile
{
    /// <summary>
    /// 上传文件类型结构
    /// </summary>
    public sealed class ImageType : IStateManager
    {
            
        /// <summary>
        /// 文件类型的名称
        /// </summary>
        private string typeName = "";

        /// <summary>
        /// 文件类型的值
        /// </summary>
        private string typeValue = "";

        /// <summary>
        /// Tracking has no other effect: SaveViewState returns both fields in every case.
        /// </summary>
        private bool flag = false;

        public ImageType()
        {
        }

        /// <summary>
        /// 文件类型名
        /// </summary>
        public string TypeName
        {
            get { return this.typeName; }
            set { this.typeName = value; }
        }

        /// <summary>
        /// 文件类型值
        /// </summary>
        public string TypeValue
        {
            get { return this.typeValue; }
            set { this.typeValue = value; }
        }


        #region Implement  IStateManager

        void IStateManager.TrackViewState()
        {
            this.flag = true;
        }

        bool IStateManager.IsTrackingViewState
        {
            get { return this.flag; }
        }

        object IStateManager.SaveViewState()
        {
            return new Pair(this.typeName,this.typeValue);
        }

        void IStateManager.LoadViewState(object state)
        {
            if(state!=null)
            {
                // Any non-null state must be a Pair, or the cast throws InvalidCastException. A
                // null state leaves the current name and value unchanged.
                Pair pair1 = (Pair)state;
                //获得文件类型名称
                this.typeName = pair1.First.ToString();
                //获得文件类型的值
                this.typeValue = pair1.Second.ToString();
            }
        }
        /// <summary>
        /// 返回一个空字符串
        /// </summary>
        /// <returns>返回一个字符串</returns>
        public string EnumerateViewState()
        {
            string viewStateString = string.Empty;

            return viewStateString;
        }

        #endregion

    }
}
