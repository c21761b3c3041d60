/*
 * Maps a name to an object created from an assembly, using an XML registry: each Create method
 * reloads the file at documentPath on every call, scans the root element's children for one named
 * className, and passes executePath plus that child's Assembly attribute, with its Class
 * attribute, to the matching ClassService factory. The three methods differ only in which factory
 * they call. Both paths must be set first, and null comes back when no child matches.
 */
using System;
using System.Web;
using System.Xml;
using JalneMex.BaseCom;
using JalneMex.Service;
namespace BrineVik.EvleNor.Service
{
	public class SystemClassService
	{
		private string documentPath;

		private string executePath;

		public IComponent CreateComponent(string className)
		{
			XmlNodeList xmlNodeList=null;
			XmlDocument doc=new XmlDocument();
			// Clearing the resolver stops the loader from fetching external DTDs or entities that
			// the registry file references.
			doc.XmlResolver=null;
			doc.Load(documentPath);
			xmlNodeList=doc.DocumentElement.ChildNodes;
			if(xmlNodeList!=null)
			{
				for(int i=0;i<xmlNodeList.Count;i++)
				{
					if(xmlNodeList[i].Name.Trim()==className.Trim())
					{
						// Plain concatenation, so executePath "C:\app\bin\" and Assembly
						// "Data.dll" give "C:\app\bin\Data.dll", and executePath needs its
						// trailing separator; the first child whose trimmed name equals the
						// trimmed className wins, and a missing Assembly or Class attribute makes
						// .Value throw.
						string assemblyPath=executePath+xmlNodeList[i].Attributes["Assembly"].Value.Trim();
						return ClassService.CreateComponent(assemblyPath,xmlNodeList[i].Attributes["Class"].Value.Trim());
					}
				}
			}
			return null;
		}

		public IComponentManager CreateComponentManager(string className)
		{
			XmlNodeList xmlNodeList=null;
			XmlDocument doc=new XmlDocument();
			doc.XmlResolver=null;
			doc.Load(documentPath);
			xmlNodeList=doc.DocumentElement.ChildNodes;
			if(xmlNodeList!=null)
			{
				for(int i=0;i<xmlNodeList.Count;i++)
				{
					if(xmlNodeList[i].Name.Trim()==className.Trim())
					{
						string assemblyPath=executePath+xmlNodeList[i].Attributes["Assembly"].Value.Trim();
						return ClassService.CreateComponentManager(assemblyPath,xmlNodeList[i].Attributes["Class"].Value.Trim());
					}
				}
			}
			return null;
		}

		public IComponentManagerP CreateComponentManagerP(string className) {
			XmlNodeList xmlNodeList = null;
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(documentPath);
			xmlNodeList = doc.DocumentElement.ChildNodes;
			if (xmlNodeList != null) {
				for (int i = 0; i < xmlNodeList.Count; i++) {
					if (xmlNodeList[i].Name.Trim() == className.Trim()) {
						string assemblyPath = executePath + xmlNodeList[i].Attributes["Assembly"].Value.Trim();
						return ClassService.CreateComponentManagerP(assemblyPath, xmlNodeList[i].Attributes["Class"].Value.Trim());
					}
				}
			}
			return null;
		}

		public string DocumentPath {
			set {
				documentPath=value;
			}
		}

		public string ExecutePath {
			set {
				executePath=value;
			}
		}
	}
}
