using System;
using System.Collections;
using System.Web;
using System.Web.UI; 

namespace JalneMex.Web.UI.WebControls.EzUploadFile
{
	/// <summary>
	/// Items must be ImageType. The IList members cast their argument and throw
	/// InvalidCastException on anything else.
	/// </summary>
	public class ImageTypeCollection :IList,ICollection,IEnumerable,IStateManager
	{
		ArrayList items = new ArrayList();

		public bool IsReadOnly
		{
			get{return items.IsReadOnly;}
		}

		bool flag = false;//为trun时开启状态保存 

		public ImageTypeCollection()
		{}

		object IList.this[int index]
		{
			get{return items[index];}
			set{items[index] = (ImageType)value;}
		}

		/// <summary>
		/// 移除指定索引出的数值.实现Ilist的接口 
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		/// <summary>
		/// 插入一个值.实现Ilist的接口 
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		void IList.Insert(int index,object value)
		{
			items.Insert(index,(ImageType)value);
		}

		/// <summary>
		/// 移除某个值.实现Ilist的接口 
		/// </summary>
		/// <param name="value"></param>
		void IList.Remove(object value)
		{
			items.Remove((ImageType)value);
		}

		/// <summary>
		/// 判断是否存在.实现Ilist的接口 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		bool IList.Contains(object value)
		{
			return items.Contains((ImageType)value);
		}

		/// <summary>
		/// 清除所有值
		/// </summary>
		public void Clear()
		{
			items.Clear();
		}

		/// <summary>
		/// 查找最先给定的值.实现Ilist的接口
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		int IList.IndexOf(object value)
		{
			return items.IndexOf((ImageType)value);
		}
	

		/// <summary>
		/// 增加某个值.实现Ilist的接口 
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		int IList.Add(object value)
		{
			return items.Add((ImageType)value);
		}

		/// <summary>
		/// 是否被保护
		/// </summary>
		public bool IsFixedSize
		{
			get{return items.IsFixedSize;}
		}

		/// <summary>
		/// 可否同步
		/// </summary>
		public bool IsSynchronized	
		{
			get{return items.IsSynchronized;}
		}

		/// <summary>
		/// 返回总条数
		/// </summary>
		public int Count		
		{
			get{return items.Count;}
		}

		/// <summary>
		/// 数组赋值.实现ICollection的接口
		/// </summary>
		/// <param name="array"></param>
		/// <param name="index"></param>
		void ICollection.CopyTo(System.Array array,int index){}

		object ICollection.SyncRoot{get{return null;} } 

		/// <summary>
		/// 读取枚举器.实现ICollection的接口
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		/// <summary>
		/// 开启ViewState保存
		/// </summary>
		void IStateManager.TrackViewState()
		{
			//设置开启Ilist接口对ViewStata的保存
			flag = true;
			// Starting tracking also starts it on every item already present. Items added later
			// start tracking in Add.
			int i=0;
			for(i=0;i<items.Count;i++)
			{
				((IStateManager)items[i]).TrackViewState(); 
			}
		} 
  
		/// <summary>
		/// 判断否开启ViewState
		/// </summary>
		public bool IsTrackingViewState
		{
			get {return flag;}
		}

		/// <summary>
		/// 保存ViewState
		/// </summary>
		/// <returns></returns>
		public object SaveViewState()
		{
			ArrayList indices = new ArrayList();
			ArrayList viewState = new ArrayList();
			int i=0;
			for(i=0;i<items.Count;i++)
			{
				// Only items that return state are saved, each paired with its index so the state
				// goes back to the same position. Example: of three items, only item 1 has state,
				// so ([1], [state1]) is saved.
				object state = ((IStateManager)items[i]).SaveViewState();
				if (state != null)
				{
					indices.Add(i); 
					viewState.Add(state);
				}
			}
			// When no item has state, null is returned and nothing is stored in ViewState.
			if (indices.Count > 0)
				return new Pair(indices, viewState);
			return null;
		}


		/// <summary>
		/// 读取ViewState
		/// </summary>
		/// <param name="state"></param>
		public void LoadViewState(object state)
		{
			if (state == null) 
			{} 
			else if (state is Pair) 
			{
				Pair pair = (Pair) state; 
				ArrayList indices = (ArrayList) pair.First;
				ArrayList viewState = (ArrayList) pair.Second; 
				for (int i = 0; i < indices.Count; i++) 
				{
					int index = (int) indices[i];
					// An existing position gets its state loaded in place. An index past the end
					// creates a new ImageType and appends it, so the indices must arrive ascending
					// with no gaps.
					if (index < Count)
					{ 
						((IStateManager) this[index]).LoadViewState(viewState[i]);
					} 
					else
					{
						ImageType t=new ImageType();
						((IStateManager) t).LoadViewState(viewState[i]);
						// Add begins tracking on the new item after its state is loaded, so the
						// restored values are not counted as changes.
						Add(t); 
					}
				}
			}
		}
 
		/// <summary>
		/// 插入一个值
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index,ImageType value)
		{
			items.Insert(index,value);
		}

		/// <summary>
		/// 移除某个值
		/// </summary>
		/// <param name="value"></param>
		public void Remove(ImageType value)
		{
			items.Remove(value);
		} 

		/// <summary>
		/// 判断否存在
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(ImageType value)
		{
			return items.Contains(value);
		}

		/// <summary>
		/// 查找最先给定的值
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int IndexOf(ImageType value)
		{
			return items.IndexOf(value);
		}


		/// <summary>
		/// 增加某个值
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public int Add(ImageType value)
		{
			int index = items.Add(value);
			// Items added while tracking begin tracking at once, so their later changes get saved.
			if (flag)
				((IStateManager)value).TrackViewState();
			return index;
		}

		public ImageType this[int index]
		{
			get{return (ImageType)items[index];}
			// Unlike Add, the setter does not start tracking on the new item.
			set{items[index]=value;}
		}
	}
}
