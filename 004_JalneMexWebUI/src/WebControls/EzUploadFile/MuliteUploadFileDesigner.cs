/*
 * Builds the design-surface preview for a MuliteUploadFile once Initialize has stored the
 * component. GetDesignTimeHtml assembles an outer table as one string: an optional row with the
 * add button and a zero-width count box, then one cell holding a small table for each file input,
 * each with an optional delete button.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Security.Principal;


namespace JalneMex.Web.UI.WebControls.EzUploadFile
{
    public class MuliteUploadFileDesigner : System.Web.UI.Design.ControlDesigner
    {
        private MuliteUploadFile muliteUploadFile;

        public MuliteUploadFileDesigner()
        { }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            muliteUploadFile = (MuliteUploadFile)component;
        }

        public override string GetDesignTimeHtml()
        {
            int i = 0;

            string designTimeHtml = "";
            
            designTimeHtml = "<table id=\"MuliteUploadFile1_Table\" cellspacing=\"0\" cellpadding=\"0\" border=\"0\" style=\"border-collapse:collapse;\">";
            
            // The add row is shown only when AddFlag is set.
            if (muliteUploadFile.AddFlag)
            {
                designTimeHtml = designTimeHtml + "<tr>";
                // The count box is written with the fixed value 3 and fixed names, whatever the
                // control's settings.
                designTimeHtml = designTimeHtml + "<td><input type=\"submit\" name=\"_ctl0\" value=\"" + muliteUploadFile.ButtonText.Trim() + "\" class=\"" + muliteUploadFile.ButtonCss + "\" onclick=\"javascript:return AddUploadFile();\" /><input name=\"MuliteUploadFile1_FileNum\" type=\"text\" value=\"3\" id=\"MuliteUploadFile1_FileNum\" style=\"width:0px;\" /></td>";
                designTimeHtml = designTimeHtml + "</tr>";
            }

            designTimeHtml = designTimeHtml + "<tr>";
            designTimeHtml = designTimeHtml + "<td id=\"MuliteUploadFile1_MyFiles\">";

            // One file input is drawn for each unit of Count, so a Count of 0 leaves the cell
            // empty. Each input takes FileSize as its size attribute and InputCss as its class.
            for(i=0;i<muliteUploadFile.Count;i++)
            {
                designTimeHtml = designTimeHtml + "<table cellspacing=\"0\" cellpadding=\"0\" border=\"0\" style=\"border-collapse:collapse;\">";
                designTimeHtml = designTimeHtml + "<tr>";
                designTimeHtml = designTimeHtml + "<td><INPUT type='file' size='" + muliteUploadFile.FileSize.ToString() + "' NAME='File' class=\"" + muliteUploadFile.InputCss.Trim()  + "\">";

                // The delete button appears beside each input only when DeleteFlag is set, styled
                // with DeleteCss.
                if(muliteUploadFile.DeleteFlag)
                {
                    designTimeHtml = designTimeHtml + "&nbsp;&nbsp;<input type=\"button\" value=\"删 除\" onclick=\"javascript:return DeleteFile(this);\" class='" + muliteUploadFile.DeleteCss.Trim() + "'>";
                }

                designTimeHtml = designTimeHtml + "</td>";
                designTimeHtml = designTimeHtml + "</tr>";
                designTimeHtml = designTimeHtml + "</table>";
            }

            designTimeHtml = designTimeHtml + "</td></tr>";
            designTimeHtml= designTimeHtml + "</table>";

            return designTimeHtml;
        }

    }

}
