/*
 * Holds an ordered list of gradient tab pages and turns insertions, removals and page edits into
 * CollectionChanged notifications. The base list's insert and remove hooks subscribe to and
 * unsubscribe from each page's Changed event, so an edit to a stored page is relayed as a Refresh
 * for that page. Bulk operations bracket their work with a nesting counter inside try/finally.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cyretix.DVDProfilerControls 
{
		public class GradientTabPageCollection : CollectionBase
		{
			[Browsable(false)]
			public event CollectionChangeEventHandler CollectionChanged;

			/// <summary>
			/// Nesting depth of BeginUpdate/EndUpdate calls; each bulk operation restores it to its
			/// prior value even when an add throws.
			/// </summary>
			private int _lockUpdate;
						
			public GradientTabPageCollection()
			{
				_lockUpdate = 0;
			}

			#region Indexers

		public GradientTabPage this[int index]
			{
				get
				{
					// Out-of-range reads give null instead of throwing; the setter does no such
					// check.
					if ((index < 0) || (index >= List.Count))
					{
						return null;
					}
					else
					{
						return (GradientTabPage)List[index];
					}
				}
				set
				{
					List[index] = value;
				}
			}

			#endregion
			
			#region Methods

			#region Protected

			protected virtual void OnCollectionChanged(CollectionChangeEventArgs e)
			{
				if (CollectionChanged != null)
					CollectionChanged(this, e);
			}

			protected virtual void BeginUpdate()
			{
				_lockUpdate++;
			}

			protected virtual void EndUpdate()
			{
				_lockUpdate--;
			}

			#endregion

			#region Public

			public virtual void AddRange(GradientTabPage[] tabs)
			{
				BeginUpdate();
				try
				{
					foreach (GradientTabPage t in tabs)
					{
						List.Add(t);
					}
				}
				finally
				{
					EndUpdate();
				}
			}

			public virtual void Assign(GradientTabPageCollection collection)
			{
				BeginUpdate();
				try
				{
					// Clear the existing contents
					Clear();

					// Create a the cloned copy
					for(int index=0; index<collection.Count; index++)
					{
						GradientTabPage source = collection[index];
						// Only Visible, Text and Tag are copied into fresh pages, so the two
						// collections share no page objects.
						GradientTabPage dest = new GradientTabPage();
						dest.Visible = source.Visible;   
						dest.Text = source.Text;
						dest.Tag = source.Tag;

						// Save definition for new page
						Add(dest);
					}
				}
				finally
				{
					EndUpdate();
				}
			}

			public virtual int Add(GradientTabPage tab) 
			{
				// A page already in the list is not added twice; its existing index is returned
				// instead.
				int index = IndexOf(tab);
    
				if (index == -1)
					index = List.Add(tab);

				return index;
			}
    
			public virtual void Remove(GradientTabPage tab) 
			{
				if (List.Contains(tab))
					List.Remove(tab);
			}

			public virtual int IndexOf(GradientTabPage tab) 
			{
				return List.IndexOf(tab);
			}
    
			public virtual bool Contains(GradientTabPage tab) 
			{
				return List.Contains(tab);
			}

			protected override void OnInsertComplete(Int32 index, Object item)
			{
				GradientTabPage newPage = item as GradientTabPage;
				// Subscribing here ties each stored page's edits to a Refresh notification;
				// OnRemove undoes it.
				newPage.Changed += new EventHandler(OnItem_Changed);
				OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
			}

			protected override void OnRemoveComplete(Int32 index, Object value)
			{
				base.OnRemoveComplete(index, value);
				OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, value));
			}

			protected override void OnRemove(Int32 index, Object item)
			{
				base.OnRemove(index, item);
				GradientTabPage page = item as GradientTabPage;
				page.Changed -= new EventHandler(OnItem_Changed);
			}

			protected override void OnClear()
			{
				if (Count == 0)
					return;

				BeginUpdate();
				try
				{
					// RemoveAt runs OnRemove and OnRemoveComplete for each page, unhooking Changed
					// and raising Remove per page; walking backward keeps lower indexes valid, so
					// Count 3 removes 2, then 1, then 0.
					for (int i=Count-1; i>=0; i--)
						RemoveAt(i);
				}
				finally
				{
					EndUpdate();
				}
			}

			protected virtual void OnItem_Changed(object sender, EventArgs e)
			{
				OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Refresh, sender));
			}

			#endregion

			#endregion
		}
}
