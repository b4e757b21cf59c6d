/*
 * Shows the choices of one parent setting as a list, with a check accessory on each selected row.
 * Picking a row moves the selection, saves the chosen setting's Id under the parent's Key through
 * the device, applies the change, reloads the list and navigates back.
 */
using System.Linq;
using System.Collections.Generic;
using NorleVel.Core.Mobile;
using NorleVel.Core.UIAdapter;
using TourismCore;

namespace ELSATIA
{
	public class InnerSettingListPresenter : ListPresenterBase<Setting>
	{
		ISettingListView m_listView;
		Setting m_parent;
		Menu menuEntry;

		public InnerSettingListPresenter (Menu menuEntry, Setting parent, List<Setting> settings) : base ()
		{
			this.menuEntry = menuEntry;
			m_parent = parent;
			Settings = new SettingList (settings);
		}

		public void InitializeWithView (ISettingListView view)
		{
			m_listView = view;
			m_listView.RowSelected += (index, cell) => OnRowSelected (index, cell);
			m_listView.HeaderLabel.Text = m_parent.Name;
			m_listView.HeaderIcon.SetFileImage (MenuListPresenter.GetWhiteImageFullName (menuEntry));
		}

		public override void UpdateCell (IListCell cell, int index)
		{
			var c = cell as ISettingListCell;
			var s = GetItemAt (index);
			c.Title.Text = s.Name;
			if (s.Selected) {
				c.ChangeAccessory(CustomSettingAccessoryCellEnum.Check);
			}
			else {
				c.ChangeAccessory(CustomSettingAccessoryCellEnum.None);
			}
		}

		protected SettingList Settings {
			get { return ModelList as SettingList; }
			set { ModelList = value; }
		}

		public void OnRowSelected (int index, IListCell cell)
		{
			var setting = GetItemAt(index);

			//Deselect
			var selected = Settings.ToEnumerable().Where(x => x.Selected).FirstOrDefault();
			if (selected != null) selected.Selected = false;

			//Select
			setting.Selected = true;
			// The id is stored under the parent's Key, then ApplySettingChanges is called so the
			// device takes it up.
			Services.Device.SetSettingForKey(setting.Id, m_parent.Key);
			Services.Device.ApplySettingChanges();

			m_listView.ReloadData();
			m_listView.Back();
		}
	}
}
