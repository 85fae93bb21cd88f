/*
 * Holds a Type, a title and a header flag, all fixed at construction, plus a HeaderPreset string
 * that can be set afterwards.
 */
using System;

namespace DrariTo.DialogueFlowchart.Data
{
    public class ObjectType
    {
        public ObjectType(Type type, string title, bool header)
        {
            this.type = type;
            this.title = title;
            this.header = header;
        }

        private Type type;
        public Type Type { get { return type; } }
        private string title;
        public string Title { get { return title; } }
        private bool header;
        public bool Header { get { return header; } }
        /// <summary>
        /// The constructor does not set this, so it stays null until assigned.
        /// </summary>
        private string headerPreset;
        public string HeaderPreset { get { return headerPreset; } set { headerPreset = value; } }
    }
}
