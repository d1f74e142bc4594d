using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace TrackPLAN.BusinessComponents.Property
{
    /// <summary>
    /// Provides an abstract class that can be used to display a drop-down list box in 
    /// the properties grid.
    /// </summary>
    /// <remarks>
    /// To use this inherit from it and override the necessary methods.
    /// </remarks>
	internal abstract class ComboboxTypeEditor : System.Drawing.Design.UITypeEditor
	{
		private IList _dataList;
		private readonly ListBox _listBox;
		private bool _escKeyPressed;
		private IWindowsFormsEditorService _editorService;

		protected ListBox ListBox
		{
			get { return _listBox; }
		}

		protected IList DataList
		{
			get { return _dataList; }
			set { _dataList = value; }
		}

		/// <summary>
		/// Returns the list box choice as the new value; null keeps the old value.
		/// </summary>
		protected abstract object GetDataObjectSelected(ITypeDescriptorContext context);

		/// <summary>
		/// Must set DataList; it is only called while DataList is null, so the list is fetched once
		/// per editor instance.
		/// </summary>
		protected abstract void RetrieveDataList(ITypeDescriptorContext context);

		public ComboboxTypeEditor()
		{
			_listBox = new ListBox();
			_listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			_listBox.Click += ListBox_Click;
			_listBox.PreviewKeyDown += ListBox_PreviewKeyDown;
		}

		public void CloseDropDownWindow()
		{
			if (_editorService != null)
			{
				// This actually makes the window dissappear.
				_editorService.CloseDropDown();
			}
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && provider != null)
			{
				// Without the editor service no drop-down can be shown and the value comes back
				// unchanged.
				_editorService = provider.GetService(typeof (IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (_editorService != null)
				{
					PopulateListBox(context, value);

					// Once the escape key is pressed, this will be set, so reset it each time the dropdown is called.
					_escKeyPressed = false;

					// This actually makes the window appear.
					_editorService.DropDownControl(_listBox);
					// DropDownControl returns only after the drop-down closes, so the Escape flag
					// reflects this session.
					if (_escKeyPressed == false)
					{
						object dataObject = GetDataObjectSelected(context);
						if (dataObject != null)
						{
							return dataObject;
						}
					} 
				}
			}
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

    
		private void ListBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				_escKeyPressed = true;
			}
		}

		private void ListBox_Click(object sender, EventArgs e)
		{
			CloseDropDownWindow();
		}

		private void PopulateListBox(ITypeDescriptorContext context, object currentValue)
		{
			_listBox.Items.Clear();
			if (_dataList == null)
			{
				RetrieveDataList(context);
			}

			if (_dataList != null)
			{
				foreach (object dataObject in _dataList)
				{
					_listBox.Items.Add(dataObject);
				}

				if (currentValue != null)
				{
					// Selecting the current value highlights it; a value not in the list leaves
					// nothing selected.
					_listBox.SelectedItem = currentValue;
				}
			}

			// Sizes the drop-down to fit all the items.
			_listBox.Height = _listBox.PreferredHeight;

		}
	}

}
