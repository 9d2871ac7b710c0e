using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace LASERSCANDOC
{
    /// <summary>
    /// Reads the scanned documents from a file (asking for one when none is given), decodes them
    /// into their BER-TLV tag trees and shows them in one window; the program ends when it closes.
    /// </summary>
    public class LauncherController
    {
        public List<Asn1Tag> documents { get; private set; }

        public LauncherController(string filename, int numDocs)
        {
            if (string.IsNullOrEmpty(filename))
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Title = "Scanned documents file";
                    if (dlg.ShowDialog() != DialogResult.OK)
                        return;
                    filename = dlg.FileName;
                }
            }
            try
            {
                documents = Decode(filename, numDocs);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "LASERSCANDOC", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(BuildForm(filename));
        }

        /// <summary>
        /// Reads the file as bytes, turns them into a string of '0'/'1' bits and parses numDocs
        /// consecutive tags from it.
        /// </summary>
        public static List<Asn1Tag> Decode(string filename, int numDocs)
        {
            StringBuilder bits = new StringBuilder();
            foreach (byte b in File.ReadAllBytes(filename))
                bits.Append(Convert.ToString(b, 2).PadLeft(8, '0'));
            string s = bits.ToString();

            List<Asn1Tag> docs = new List<Asn1Tag>();
            for (int i = 0; i < numDocs; i++)
            {
                Asn1Tag doc = new Asn1Tag(s);
                docs.Add(doc);
                s = s.Substring(doc.totLength);
            }
            return docs;
        }

        private Form BuildForm(string filename)
        {
            TreeView tree = new TreeView();
            tree.Dock = DockStyle.Fill;
            for (int i = 0; i < documents.Count; i++)
                AddTag(tree.Nodes.Add("Document " + (i + 1)).Nodes, documents[i]);
            tree.ExpandAll();

            Form form = new Form();
            form.Text = "LASERSCANDOC - " + Path.GetFileName(filename);
            form.ClientSize = new System.Drawing.Size(640, 480);
            form.Controls.Add(tree);
            return form;
        }

        private static void AddTag(TreeNodeCollection nodes, Asn1Tag tag)
        {
            string[] classes = { "UNIVERSAL", "APPLICATION", "CONTEXT", "PRIVATE" };
            string text = "[" + classes[Convert.ToInt32(tag.tagClass, 2)] + " " + tag.tagNumber + "] " + tag.length / 8 + " bytes";
            if (tag.isPrimitive)
            {
                byte[] data = new byte[tag.value.Length / 8];
                for (int i = 0; i < data.Length; i++)
                    data[i] = Convert.ToByte(tag.value.Substring(i * 8, 8), 2);
                text += ": " + BitConverter.ToString(data).Replace('-', ' ');
                if (data.Length > 0 && Array.TrueForAll(data, b => b >= 0x20 && b < 0x7F))
                    text += "  \"" + Encoding.ASCII.GetString(data) + "\"";
            }
            TreeNode node = nodes.Add(text);
            if (tag.childs != null)
                foreach (Asn1Tag child in tag.childs)
                    AddTag(node.Nodes, child);
        }
    }
}
