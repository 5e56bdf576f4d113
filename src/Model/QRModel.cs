/*
 * Bundles a path, a name and a bitmap into one object; the three-argument constructor sets all of
 * them, while the empty constructor leaves each null until its property is assigned.
 */
using System.Collections.Concurrent;
using System.Drawing;

namespace qrcp_win.Model
{
    class QRModel
    {
        private string path;
        private string name;
        private Bitmap qrData;

        public QRModel()
        {

        }

        public QRModel(string mpath, string picname, Bitmap map)
        {
            this.Path = mpath;
            this.name = picname;
            this.QrData = map;
        }

        public string Path { get => path; set => path = value; }
        public Bitmap QrData { get => qrData; set => qrData = value; }
        public string Name { get => name; set => name = value; }
    }
}
