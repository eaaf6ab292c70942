/*
 * Describes one menu entry: its title, icon file and target page type.
 */
using System;

namespace NewProject
{
    public class MasterPageItem
    {
        public string Title { get; set; }
        public string IconSource { get; set; }
        public Type TargetType { get; set; }
    }
}
