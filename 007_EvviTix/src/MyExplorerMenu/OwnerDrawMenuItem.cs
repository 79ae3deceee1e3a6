namespace MyExplorerMenu
{
using System;
using MiniTools.UI.Explorer;

public class OwnerDrawMenuItem : MtExplorerMenuItem
{
    public OwnerDrawMenuItem()
    {
    }

    /// <summary>
    /// Opens the first selected file with its default program; Process.Start throws if the path
    /// cannot be opened.
    /// </summary>
    protected override void OnClick(MtClickEventArgs e)
    {
        string path = e.SelectedItems.FirstSelectedItemPath;

        System.Diagnostics.Process.Start(path);
    }

    protected override void OnDrawItem(MtDrawItemEventArgs e)
    {
        /*
         *  This event handler should draw the content of the menu item in the given MtMeasureDrawEventsArgs.
         *  Requested height and width are already set in MeasureItem() event handler.
         */
        if (this.LoadImage(e))
        {
            int x, y;
            // Centers the image in the item bounds, e.g. a 300-wide item in 320 bounds gives x =
            // 10.
            x = (e.Bounds.Width - m_Width) / 2;
            y = (e.Bounds.Height - m_Height) / 2;
            e.Graphics.DrawImage(m_Image, x, y, m_Width, m_Height);
            // The bitmap is released after each paint, so the next draw reloads it from disk.
            m_Image.Dispose();
            m_Image = null;
        }
    }

    /// <summary>
    /// Returns false and leaves m_Image null when the file is not an image GDI+ can read.
    /// </summary>
    private bool LoadImage(MtExplorerMenuEventArgs e)
    {
        /*
         *  Loads the image in member variable.
         */
        bool res = false;
        try
        {
            if (m_Image == null)
            {
                string path = e.SelectedItems.FirstSelectedItemPath;
                m_Image = new System.Drawing.Bitmap(path);
            }
            res = true;
        }
        catch (System.Exception)
        {
        }
        return res;
    }

    protected override void OnMeasureItem(MtMeasureItemEventArgs e)
    {
        // Drops the cached image so that a new selection is loaded.
        m_Image = null;
        /*
         *  This event handler calculates the desired sizes in returns them in MtMeasureItemEventArgs
         */
        if (this.LoadImage(e))
        {
            int w = m_Image.Width;
            int h = m_Image.Height;
            int a = 300;
            int b = 300;
            float W = (float)w / a;
            float H = (float)h / b;
            // The larger ratio fits both sides within 300×300 and keeps the aspect ratio; for
            // example 1200×600 gives scale 4 and 300×150. Smaller images are never enlarged.
            float scale = Math.Max(W, H);
            if (scale > 1)
            {
                w = (int)(w / scale);
                h = (int)(h / scale);
            }
            e.ItemWidth = m_Width = w;
            e.ItemHeight = m_Height = h;
        }
    }
    private System.Drawing.Bitmap m_Image;
    private int m_Width;
    private int m_Height;
}
}
