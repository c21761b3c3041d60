// Stand-in written for this project for the IE WebControls TreeView (Microsoft.Web.UI.WebControls); not the original.
// Renders its nodes as nested lists of links (<ul><li><a>), with the tree's Attributes on the outer list;
// the nodes are kept in view state so the tree stays after a postback.
namespace Microsoft.Web.UI.WebControls
{
	using System.Collections;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class TreeView : WebControl
	{
		private TreeNodeCollection nodes = new TreeNodeCollection();

		public TreeView() : base(HtmlTextWriterTag.Ul)
		{
		}

		public TreeNodeCollection Nodes
		{
			get { return nodes; }
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			nodes.Render(writer);
		}

		protected override object SaveViewState()
		{
			return new Pair(base.SaveViewState(), nodes.Save());
		}

		protected override void LoadViewState(object savedState)
		{
			Pair state = (Pair)savedState;
			base.LoadViewState(state.First);
			nodes.Load((object[])state.Second);
		}
	}

	public class TreeNode
	{
		private TreeNodeCollection nodes = new TreeNodeCollection();

		public string ID = "";
		public string Text = "";
		public string ImageUrl = "";
		public string Target = "";

		public TreeNodeCollection Nodes
		{
			get { return nodes; }
		}

		internal void Render(HtmlTextWriter writer)
		{
			writer.RenderBeginTag(HtmlTextWriterTag.Li);
			// Every node link gets href '#', so clicking a node leads nowhere in this stub,
			// whereas nodes of the real IE WebControls TreeView can navigate to their NavigateUrl.
			writer.AddAttribute(HtmlTextWriterAttribute.Href, "#");
			if (ID != "")
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Id, ID);
			}
			if (Target != "")
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Target, Target);
			}
			writer.RenderBeginTag(HtmlTextWriterTag.A);
			if (ImageUrl != "")
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Src, ImageUrl);
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, "");
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			writer.WriteEncodedText(Text);
			writer.RenderEndTag();
			if (nodes.Count > 0)
			{
				writer.RenderBeginTag(HtmlTextWriterTag.Ul);
				nodes.Render(writer);
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}

	public class TreeNodeCollection : CollectionBase
	{
		public void Add(TreeNode node)
		{
			List.Add(node);
		}

		internal void Render(HtmlTextWriter writer)
		{
			foreach (TreeNode node in List)
			{
				node.Render(writer);
			}
		}

		internal object[] Save()
		{
			object[] state = new object[Count];
			for (int i = 0; i < Count; i++)
			{
				TreeNode node = (TreeNode)List[i];
				state[i] = new object[] { node.ID, node.Text, node.ImageUrl, node.Target, node.Nodes.Save() };
			}
			return state;
		}

		internal void Load(object[] state)
		{
			Clear();
			foreach (object[] item in state)
			{
				TreeNode node = new TreeNode();
				node.ID = (string)item[0];
				node.Text = (string)item[1];
				node.ImageUrl = (string)item[2];
				node.Target = (string)item[3];
				node.Nodes.Load((object[])item[4]);
				Add(node);
			}
		}
	}
}
