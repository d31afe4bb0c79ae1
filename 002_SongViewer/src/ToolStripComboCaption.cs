/*
 * Lays a white caption beside a 170-pixel list-only combo box in one non-wrapping row, and passes
 * the combo's items, selection and change event through. Setting Caption resizes the panel to its
 * computed preferred size.
 */
namespace SongViewer
{
    // Captioned drop-down list that MainForm hosts in its tool bar.
    public class ToolStripComboCaption : FlowLayoutPanel
    {
        private readonly Label lblCaption = new Label { AutoSize = true, ForeColor = Color.White, Margin = new Padding(3, 4, 3, 0) };
        private readonly ComboBox ddlList = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 170, BackColor = Color.SlateGray, ForeColor = Color.White };

        public event EventHandler SelectedIndexChanged;

        public ToolStripComboCaption()
        {
            AutoSize = true;
            WrapContents = false;
            BackColor = Color.SlateGray;
            Controls.Add(lblCaption);
            Controls.Add(ddlList);
            // Re-raised with the panel as sender, so handlers never see the inner combo box.
            ddlList.SelectedIndexChanged += (s, e) => SelectedIndexChanged?.Invoke(this, e);
        }

        // Room for the caption and the whole list box, as the tool bar's host asks.
        public override Size GetPreferredSize(Size proposedSize)
        {
            // The height ignores the label. With a 60-pixel caption and default 3-pixel combo
            // margins the width is 60 + 6 + 170 + 6 = 242.
            return new Size(lblCaption.PreferredWidth + lblCaption.Margin.Horizontal + ddlList.Width + ddlList.Margin.Horizontal,
                            ddlList.Height + ddlList.Margin.Vertical + Padding.Vertical);
        }

        public string Caption
        {
            get => lblCaption.Text;
            set
            {
                lblCaption.Text = value;
                Size = GetPreferredSize(Size.Empty);
            }
        }

        public ComboBox.ObjectCollection Items => ddlList.Items;

        public int SelectedIndex
        {
            get => ddlList.SelectedIndex;
            // -1 clears the selection; other values outside the list throw
            // ArgumentOutOfRangeException.
            set => ddlList.SelectedIndex = value;
        }

        public object SelectedItem => ddlList.SelectedItem;
    }
}
