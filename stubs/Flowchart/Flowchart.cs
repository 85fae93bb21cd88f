// Stand-in for the maker's flowchart control library (DrariTo.WinFormsUI.Flowchart), which no
// registry serves. It holds only what the program calls: a control that shows its title and
// keeps it in an XML file, and the two loader delegates that Project.LoadFromXml takes.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace DrariTo.WinFormsUI.Flowchart
{
    public delegate Type DeserializeObjectType(string typeName);
    public delegate object DeserializeObjectData(Type type, string data);

    public class Flowchart : Control
    {
        public string Title
        {
            get { return Text; }
            set { Text = value; Invalidate(); }
        }

        public void SaveAsXml(string filename)
        {
            using (XmlTextWriter xmlOut = new XmlTextWriter(filename, System.Text.Encoding.UTF8))
            {
                xmlOut.WriteStartElement("Flowchart");
                xmlOut.WriteAttributeString("Title", Title);
                xmlOut.WriteEndElement();
            }
        }

        public static Flowchart LoadFromXml(string filename)
        {
            XmlDocument document = new XmlDocument();
            document.Load(filename);
            Flowchart flowchart = new Flowchart();
            flowchart.Title = document.DocumentElement.GetAttribute("Title");
            return flowchart;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(Title, Font, SystemBrushes.ControlText, 8, 8);
        }
    }
}
