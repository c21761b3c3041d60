/*
 * Describes one command button of a grid column and keeps its settings across postbacks through
 * view state. The public properties read and write plain fields. Only SaveViewState copies those
 * fields into the private StateBag, and only LoadViewState copies them back, so fields and bag
 * agree just at those two moments. Values round-trip as strings: the command name as its enum
 * integer, ShowImage as "True" or "False".
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
	public class ButtonCommandItem:IStateManager
    {
        /// <summary>
        /// 表示标题
        /// </summary>
		public string HeaderText
		{
			get
			{
				return this.headerText;
			}
			set
			{
				this.headerText=value;
			}
		}
        /// <summary>
        /// 表示命令文本
        /// </summary>
		public string CommandText
		{
			get
			{
				return this.commandText;
			}
			set
			{
				this.commandText=value;
			}
		}
        /// <summary>
        /// 表示是否显示图形
        /// </summary>
		public bool ShowImage
		{
			get
			{
				return this.showImage;
			}
			set
			{
				this.showImage = value;
			}
		}
        /// <summary>
        /// 表示提示文本
        /// </summary>
		public string InforText
		{
			get
			{
				return this.inforText;
			}
			set
			{
				this.inforText=value;
			}
		}
        /// <summary>
        /// 表示命令名称
        /// </summary>
		public ButtonCommandName CommandName
		{
			get
			{
				return this.commandName;
			}
			set
			{
				this.commandName=value;
			}
		}
        /// <summary>
        /// 表示 客户端单击事件
        /// </summary>
		public string ClientClickJs
		{
			get
			{
				return this.clientClickJs;
			}
			set
			{
				this.clientClickJs = value;
			}
		}

        /// <summary>
        /// 命令列名称
        /// </summary>
		private ButtonCommandName commandName=ButtonCommandName.Select;
        /// <summary>
        /// 是否显示图形
        /// </summary>
		private bool showImage=false;
        /// <summary>
        /// 表示标题
        /// </summary>
		private string headerText=string.Empty;
		private string commandText=string.Empty;
		private string inforText=string.Empty;
		private string clientClickJs=string.Empty;

        /// <summary>
        /// 保持 视图状态，在回发之间保留命令列 属性（标题、图形等）
        /// </summary>
        StateBag _viewState = new StateBag();

        /// <summary>
        /// Set by TrackViewState and reported by IsTrackingViewState. The StateBag is told to track
        /// at the same time, so later changes to it are marked dirty.
        /// </summary>
        private bool flag = false;

        /// <summary>
        /// 缺省构造函数
        /// </summary>
		public ButtonCommandItem()
		{
		
		}


        #region //Implement IStateManager

        void IStateManager.TrackViewState()
        {
            this.flag = true;
            ((IStateManager)this._viewState).TrackViewState();
        }

        bool IStateManager.IsTrackingViewState
        {
            get { return this.flag; }
        }

        object IStateManager.SaveViewState()
        {
			// All six fields are pushed into the bag before it saves, with the command name stored
			// as its integer text, e.g. a value of 2 becomes "2".
			ChangeKeys("HeaderText",this.headerText);
			ChangeKeys("CommandName",((int)this.commandName).ToString());
			ChangeKeys("ShowImage",this.showImage.ToString());
			ChangeKeys("CommandText",this.commandText);
			ChangeKeys("InforText",this.inforText);
			ChangeKeys("ClientClickJs",this.clientClickJs);

            return ((IStateManager)this._viewState).SaveViewState();
        }

        void IStateManager.LoadViewState(object state)
        {
            if (state != null)
            {
                int i = 0;
                // When the state is a Pair, First is read as the list of keys and Second as the
                // list of values, matched by index. Any other non-null state is handed to the
                // StateBag to load. The bag is cleared first, so no keys from earlier remain.
                Pair pair1 = state as Pair;

                this._viewState.Clear();

                if (pair1 != null)
                {
                    ArrayList list1 = (ArrayList)pair1.First;
                    ArrayList list2 = (ArrayList)pair1.Second;
                    for (i = 0; i < list1.Count; i++)
                    {
                        this._viewState.Add(list1[i].ToString(), list2[i]);
                    }
                }
                else
                {
                    ((IStateManager)this._viewState).LoadViewState(state);
                }

				// Fields are rebuilt from the bag. GetKeyValue yields an empty string for a
				// missing key, so ShowImage then becomes false and the text fields empty. The
				// command name must be present as integer text for Int32.Parse.
				this.commandName=(ButtonCommandName)Int32.Parse(this.GetKeyValue("CommandName"));
				if (this.GetKeyValue("ShowImage") =="True") 
					this.showImage = true;
				else
					this.showImage = false;

				this.headerText = this.GetKeyValue("HeaderText");
				this.commandText = this.GetKeyValue("CommandText");
				this.inforText = this.GetKeyValue("InforText");
				this.clientClickJs = this.GetKeyValue("ClientClickJs");

            }

        }
        #endregion

		/// <summary>
		/// 保存和更改 statebag 中的数据（标题、图形等等）
		/// </summary>
		/// <param name="key"></param>
		/// <param name="keyValue"></param>
		private void  ChangeKeys(string key,string keyValue)
		{
			// A key that is absent or already dirty is written with Add, otherwise through the
			// indexer; either way keyValue ends up stored under key.
			if (!((IDictionary)this._viewState).Contains(key)|| this._viewState.IsItemDirty(key))
			{
				this._viewState.Add(key,keyValue);
			}
			else
			{
				this._viewState[key] = keyValue;
			}
		}
        /// <summary>
        /// 根据key 返回关键的value
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
		private string GetKeyValue(string key)
		{
			// Never returns null: an absent key or a null entry both give an empty string.
			if (((IDictionary)this._viewState).Contains(key) && this._viewState[key] != null)
			{
				return this._viewState[key].ToString();
			}
			return string.Empty;
		}
	}
}
