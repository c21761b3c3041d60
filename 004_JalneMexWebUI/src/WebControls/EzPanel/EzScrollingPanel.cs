using System.Collections;
using System.Data;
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
using JalneMex.Web.Service;


namespace JalneMex.Web.UI.WebControls.EzPanel
{
    /// <summary>
    /// Scrolling panel used as a data window. Table name, key names and data are kept in ViewState
    /// and passed to ControlSerive.
    /// </summary>
    public class EzScrollingPanel : ScrollingPanel, IDataWindow, IMyControl
    {
        public EzScrollingPanel()
        {
        }

        #region Properties
        public string TableName
        {
            get
            {
                // Returns an empty string, never null, when no name has been set.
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
                // Null until set directly or through CreatePrimaryKeys.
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
                // The whole table is stored in ViewState, so it is serialized into the page and
                // posted back on every round trip.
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
            // Dt must be set first. With no table stored, this line throws NullReferenceException.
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

            // Names keep argument order. With no arguments an empty list is stored, replacing any
            // earlier keys.
            for (i = 0; i < key.Length; i++)
            {
                keys.Add(key[i]);
            }

            this.PrimaryKeys = keys;
        }
        #endregion
    }
}
