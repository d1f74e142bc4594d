/*
 * Fills a details-view list with two groups of entries, each showing a straight, curve or split
 * image by key, next to a property grid bound to the list. The setup runs in the Load handler
 * wired by InitializeComponent, so it happens after the constructor and before the form is first
 * shown.
 */
using System;
using System.Windows.Forms;
using TrackPLAN.Resources;

namespace TrackPLAN.Forms
{
    partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keys shared by imageList1 and the list items; an item whose key is not in the image list
        /// shows no image.
        /// </summary>
        const string ImgStraightKey = "straight";
        const string ImgCurveKey = "curve";
        const string ImgSplitKey = "split";

        private void Form2_Load(object sender, EventArgs e)
        {
            // Details view shows item text only in columns, so one column is added and its header
            // is hidden.
            listView1.Columns.Add("Data");
            listView1.View = View.Details;
            listView1.HeaderStyle = ColumnHeaderStyle.None;
            imageList1.Images.Add(ImgStraightKey, SR.Straight);
            imageList1.Images.Add(ImgCurveKey, SR.Curve);
            imageList1.Images.Add(ImgSplitKey, SR.Split);
            // Details view draws item images from SmallImageList.
            listView1.SmallImageList = imageList1;

            // Each item is put in its group through its constructor. ListView shows groups only
            // while ShowGroups is true and visual styles are enabled.
            ListViewGroup group = new ListViewGroup("Toolbox");
            listView1.Groups.Add(group);
            listView1.Items.Add(new ListViewItem(text: "aaa", imageKey: ImgStraightKey, group: group));
            listView1.Items.Add(new ListViewItem(text: "bbb", imageKey: ImgStraightKey, group: group));
            listView1.Items.Add(new ListViewItem(text: "ccc", imageKey: ImgStraightKey, group: group));
            listView1.Items.Add(new ListViewItem(text: "ddd", imageKey: ImgCurveKey, group: group));
            listView1.Items.Add(new ListViewItem(text: "eee", imageKey: ImgCurveKey, group: group));
            listView1.Items.Add(new ListViewItem(text: "fff", imageKey: ImgSplitKey, group: group));

            // The variable is reused for the second group; the items added after this line go into
            // it.
            group = new ListViewGroup("Märklin voie C");
            listView1.Groups.Add(group);
            listView1.Items.Add(new ListViewItem(text: "ggg", imageKey: ImgStraightKey, group: group));
            listView1.Items.Add(new ListViewItem(text: "hhh", imageKey: ImgStraightKey, group: group));
            listView1.Items.Add(new ListViewItem(text: "iii", imageKey: ImgStraightKey, group: group));
            listView1.Items.Add(new ListViewItem(text: "jjj", imageKey: ImgCurveKey, group: group));
            listView1.Items.Add(new ListViewItem(text: "kkk", imageKey: ImgCurveKey, group: group));
            listView1.Items.Add(new ListViewItem(text: "lll", imageKey: ImgSplitKey, group: group));
        }
    }
}
