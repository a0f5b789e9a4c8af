using System;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using MelroVio.Data;

namespace MelroVio.Utility
{
    public static class DevExUtil
    {
        /// <summary>
        /// A grid editor that shows each stored StatusRacuna value by its name.
        /// </summary>
        public static RepositoryItemImageComboBox EnumStatusRacuna(GridControl grid)
        {
            var item = new RepositoryItemImageComboBox();
            foreach (StatusRacuna status in Enum.GetValues(typeof(StatusRacuna)))
                item.Items.Add(new ImageComboBoxItem(status.ToString(), (int)status));
            return item;
        }

        /// <summary>Opens the export dialog over the view's grid.</summary>
        public static void Export(GridView view, string title)
        {
            using (var frm = new GarroVan.Forms.Export { gv = view, Title = title })
                frm.ShowDialog();
        }
    }
}
