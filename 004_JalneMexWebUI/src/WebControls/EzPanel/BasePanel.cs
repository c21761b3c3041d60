using System.Collections;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Security.Principal;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using JalneMex.Common;
using JalneMex.Web.Service;
using System.Data;


namespace JalneMex.Web.UI.WebControls.EzPanel
{
    /// <summary>
    /// Plain, non-scrolling panel used as a data window, with the same ViewState-backed table, keys
    /// and data as EzScrollingPanel.
    /// </summary>
    public class BasePanel : Panel, IDataWindow, IMyControl
    {
        public BasePanel()
        {
        }

        #region Properties
        public string TableName
        {
            get
            {
                // Reads as an empty string, never null, when unset.
                if (ViewState["TableName"] != null)
                    return ViewState["TableName"].ToString();
                else
                    return "";
            }
            set
            {
                ViewState["TableName"] = value;
            }
        }

        /// <summary>
        /// Get or set Key Names asn an ArrayList.
        /// </summary>
        public ArrayList PrimaryKeys
        {
            get
            {
                // Null until assigned or filled by CreatePrimaryKeys.
                return (ArrayList)ViewState["PrimaryKeys"];
            }
            set
            {
                ViewState["PrimaryKeys"] = value;

            }
        }


        public DataTable Dt
        {
            get
            {
                // The table lives in ViewState, so its full contents go to the client and come
                // back with each postback.
                if (ViewState["DataSource"] != null)
                    return (DataTable)ViewState["DataSource"];
                else
                    return null;
            }
            set
            {
                ViewState["DataSource"] = value;
            }
        }



        #endregion

        #region Function

        /// <summary>
        /// Set a DataWindow's Colunms to a DataTable's Column.
        /// The number of the Columns that are mapped must have been known at desing time.
        /// </summary>
        public void Retrieve()
        {
            // Throws NullReferenceException unless Dt has been assigned beforehand.
            DataView dv = Dt.DefaultView;
            ControlSerive.Retrieve(this, dv);
        }

        /// <summary>
        /// Reset DataWindow's all colunms' to null.
        /// </summary>
        public void Reset()
        {
            ControlSerive.Reset(this);
        }

        /// <summary>
        /// Set the DataWindow read only.
        /// </summary>
        /// <param name="flag">true:read only, false:not read only.</param>
        public void SetReadOnly(bool flag)
        {
            ControlSerive.SetReadOnly(this, flag);
        }

        ///<summary>
        /// Create Key.
        ///</summary>
        ///<param name="key">the name of key</param>
        public void CreatePrimaryKeys(params string[] key)
        {
            int i = 0;
            ArrayList keys = new ArrayList();

            // Order of the arguments is kept. Calling with none stores an empty list and drops the
            // previous keys.
            for (i = 0; i < key.Length; i++)
            {
                keys.Add(key[i]);
            }

            this.PrimaryKeys = keys;
        }
        #endregion
    }
}
