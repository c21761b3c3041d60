/*
 * Loads a mail template text file and fills it with caller-supplied values. Each public Fill
 * method picks a template name and passes it to FillModel. FillModel reads the file under the
 * configured attachment path, decodes it and replaces each placeholder in turn. InstanceModelInfor
 * builds the placeholder/value pairs from two parallel arrays, and Instance hands out one shared
 * object.
 */
using System;
using System.IO;
using System.Text;
using System.Configuration;
using PelviLin.PririVik_Base;


namespace PelviLin.HRb2b_Base
{
	public class FormatMailModel
	{
		/// <summary>
		/// Created lazily by Instance on first access.
		/// </summary>
		private static FormatMailModel instance=null;

		public FormatMailModel()
		{
		}

		public string FillCompanyLanguageModel(params ModelInfor[] modelInfor)
		{
			return FillModel("CompanyLanguageMail.txt",modelInfor);
		}
		private string FillModel(string fileName,params ModelInfor[] modelInfor)
		{
			// The path is the trimmed PhysicalAttachPath setting, then "SendMail\", then the
			// template name, so the setting must end with a separator.
			System.IO.FileStream file = System.IO.File.OpenRead(ConfigurationSettings.AppSettings["PhysicalAttachPath"].Trim()+"SendMail\\"+fileName);
			byte[] modelBytes = new byte[file.Length];
			file.Read(modelBytes,0,modelBytes.Length);
			file.Close();
			// The bytes are decoded with the system's default ANSI code page, so templates must be
			// saved in that encoding.
			string modelStr = System.Text.Encoding.Default.GetString(modelBytes);

			// Replacements run in array order and each replaces every occurrence. A later
			// placeholder can therefore also match text inserted by an earlier one.
			for(int i=0;i<modelInfor.Length;i++)
			{
				modelStr = modelStr.Replace(modelInfor[i].ModelName,modelInfor[i].Content);
			}

			return modelStr;
		}

		public string FillRegisterModel(params ModelInfor[] modelInfor)
		{
			return FillModel("RegisterMail.txt",modelInfor);
		}

		public string FillWareLanguageModel(params ModelInfor[] modelInfor)
		{
			return FillModel("WareLanguageMail.txt",modelInfor);
		}

		public ModelInfor[] InstanceModelInfor(string[] modelName,string[] content)
		{
			// The result has one entry per name. The content array must be at least as long as
			// modelName or indexing throws.
			ModelInfor[] modelInfor = new ModelInfor[modelName.Length];

			for(int i=0;i<modelName.Length;i++)
			{
				modelInfor[i] = new ModelInfor(modelName[i],content[i]);
			}

			return modelInfor;
		}

		public static FormatMailModel Instance
		{
			get
			{
				if(instance==null)
				{
					instance = new FormatMailModel();
				}

				return instance;
			}
		}


	}
}
