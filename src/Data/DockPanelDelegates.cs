/*
 * Declares delegate types for loading a dock panel layout from a stream and saving it to a stream
 * with an encoding.
 */
using System.Text;
using System.Xml.Schema;
using DrariTo.DialogueFlowchart.GUI;
using System.IO;
using System.Windows.Forms;

namespace DrariTo.DialogueFlowchart.Data
{
    public delegate void DeserializeDockPanel(Stream stream);
    public delegate void SerializeDockPanel(Stream stream, Encoding encoding);
}
