/*
 * Keeps a typed list of ButtonCommandItem in an ArrayList and exposes IList through explicit
 * members that cast to ButtonCommandItem and forward to the public typed methods. It also takes
 * part in ASP.NET view state. TrackViewState turns on tracking for the collection and each current
 * item, and SaveViewState records only items whose own state is non-null as a Pair of index list
 * and state list. LoadViewState puts each saved state back by index. Items must implement
 * IStateManager; otherwise the casts in these methods throw InvalidCastException.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace JalneMex.Web.UI.WebControls.EzDataGrid
{
	public class CommandItemCollection : IList,ICollection,IEnumerable,IStateManager
	{
		/// <summary>
		/// Sole store of the buttons; every member reads or changes this list.
		/// </summary>
		private ArrayList items = new ArrayList();
		/// <summary>
		/// Becomes true on the first TrackViewState call and is returned by IsTrackingViewState;
		/// the shown code never sets it back to false.
		/// </summary>
		private bool flag=false;

		public CommandItemCollection()
		{
		}

		#region IList 成员

		bool System.Collections.IList.IsReadOnly
		{
			get
			{
				return this.items.IsReadOnly;
			}
		}
		object System.Collections.IList.this[int index]
		{
			get
			{
				return (ButtonCommandItem)items[index];
			}
			set
			{
				items[index] = value;;
			}
		}
		public ButtonCommandItem this[int index]
		{
			get
			{
				return (ButtonCommandItem)items[index];
			}
			set
			{
				items[index] = value;
			}
		}

		/// <summary>
		/// 删除指定位置的按钮
		/// </summary>
		/// <param name="index">位置</param>
		public void RemoveAt(int index)
		{
			this.items.RemoveAt(index);
		}

		void System.Collections.IList.Insert(int index, object value)
		{
			// A value that is not a ButtonCommandItem throws InvalidCastException here, before the
			// list changes.
			items.Insert(index,(ButtonCommandItem)value);
		}

		/// <summary>
		/// 在列表的指定位置插入按钮
		/// </summary>
		/// <param name="index">位置</param>
		/// <param name="value">按钮</param>
		public void Insert(int index, ButtonCommandItem value)
		{
			items.Insert(index,value);
		}


		void System.Collections.IList.Remove(object value)
		{
			this.Remove((ButtonCommandItem)value);
		}


		/// <summary>
		/// 移除特定对象
		/// </summary>
		/// <param name="value">按钮</param>
		public void Remove(ButtonCommandItem value)
		{
			items.Remove(value);
		}

		bool System.Collections.IList.Contains(object value)
		{
			return this.Contains((ButtonCommandItem)value);
		}

		/// <summary>
		/// 确定集合是否含有特定值
		/// </summary>
		/// <param name="value">按钮</param>
		/// <returns>布尔值指示按钮是否存在</returns>
		public bool Contains(ButtonCommandItem value)
		{
			return items.Contains(value);
		}

		/// <summary>
		/// 移除所有元素
		/// </summary>
		public void Clear()
		{
			items.Clear();
		}

		int System.Collections.IList.IndexOf(object value)
		{
			return this.IndexOf((ButtonCommandItem)value);
		}

		/// <summary>
		/// 指定特定按钮的索引
		/// </summary>
		/// <param name="value">按钮</param>
		/// <returns>索引</returns>
		public int IndexOf(ButtonCommandItem value)
		{
			return items.IndexOf(value);
		}

		int System.Collections.IList.Add(object value)
		{
			return this.Add((ButtonCommandItem)value);
		}

		/// <summary>
		/// 将按钮添加到集合的结尾
		/// </summary>
		/// <param name="value">按钮</param>
		/// <returns>添加到集合中的缩影</returns>
		public int Add(ButtonCommandItem value)
		{
			return items.Add(value);
		}


		#endregion

		#region ICollection 成员

		public bool IsFixedSize
		{
			get
			{
				return items.IsFixedSize;
			}
		}

		public bool IsSynchronized
		{
			get
			{
				return items.IsSynchronized;
			}
		}

		public int Count
		{
			get
			{
				return items.Count;
			}
		}

		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
		}

		object System.Collections.ICollection.SyncRoot
		{
			get
			{
				return items.SyncRoot;
			}
		}

		#endregion

		#region IEnumerable 成员

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		#endregion

		#region IStateManager 成员

		public void TrackViewState()
		{
			flag=true;
			// Only items present at this call are told to track; Add and Insert do not start
			// tracking on items added later.
			for(int i=0;i<items.Count;i++)
			{
				((IStateManager)items[i]).TrackViewState();
			}
		}

		public bool IsTrackingViewState
		{
			get
			{
				return this.flag;
			}
		}

		public object SaveViewState()
		{
			// With three items where only item 1 returns state, the result is Pair([1], [v1]); an
			// empty collection still yields a Pair of two empty lists.
			ArrayList indexs = new ArrayList();
			ArrayList vs = new ArrayList();
			for(int i=0;i<this.items.Count;i++)
			{
				object v = ((IStateManager)items[i]).SaveViewState();
				if(v!=null)
				{
					indexs.Add(i);
					vs.Add(v);
				}
			}
			return new Pair(indexs,vs);
		}

		/// <summary>
		/// Each saved state goes back into the item at its saved position; a position past the end
		/// becomes a new ButtonCommandItem appended to the end. A null state leaves the list unchanged.
		/// </summary>
		public void LoadViewState(object state)
		{
			if(state!=null)
			{
				Pair stateTmp = (Pair)state;
				ArrayList indexs = (ArrayList)stateTmp.First;
				ArrayList vs = (ArrayList)stateTmp.Second;
				for(int i=0;i<vs.Count;i++)
				{
					// With 2 items and saved indexes [1, 3], item 1 is loaded in place, and index
					// 3 creates a new item appended at position 2, not 3.
					int index = (int)indexs[i];
					ButtonCommandItem item = index<items.Count ? (ButtonCommandItem)items[index] : new ButtonCommandItem();
					((IStateManager)item).LoadViewState(vs[i]);
					if(index>=items.Count)
						items.Add(item);
				}
			}
		}

		#endregion
	}
}
