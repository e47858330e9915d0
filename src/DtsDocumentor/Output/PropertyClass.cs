/*
 * Implements the DTS Property and IDTSStdObject interfaces as a plain data holder: callers supply
 * a name and a value and read them back unchanged, and Properties and Parent keep whatever
 * references are assigned to them.
 */
using System;
using DTS;

namespace DtsDocumentor.Output
{
	/// <summary>
	/// Not all versions of DTS have a property class including SQL2000
	/// so here it is...
	/// </summary>
	public class PropertyClass :Property, IDTSStdObject
	{
		private string name;
        private object propertyValue;
        private DTS.Properties properties;
        private DTS.IDTSStdObject parent;
		/// <summary>
		/// Only the name is set here, so Value, Properties and Parent read null until assigned.
		/// </summary>
		public PropertyClass(string newName)
		{
			name = newName;
		}
        /// <summary>
        /// Returns 0 for every instance, whatever Value holds.
        /// </summary>
        public int Type
        {
            get {
                return 0;
            }
        }

        /// <summary>
        /// Always reads false; assigning to it stores nothing, so a later read is still false.
        /// </summary>
        public bool Set {
            get {
                return  false;

            }
            set{

            }
        }

        public bool Get 
        {
            get {
                return  false;
            }
        }
        public string Name{
            get{
                return name;
            }
            set{
                name = value;
            }
        }
        public object Value{
            get{
                return propertyValue;
            }
            set{
                propertyValue = value;
            }
        }

        // DTS.IDTSStdObject implementation
        public DTS.Properties Properties
        {
            get
            {
                return properties;
            }
            set
            {
                this.properties = value;
            }
        }

        public DTS.IDTSStdObject Parent
        {
            get
            {
                return parent;
            }
            set
            {
                this.parent = value;
            }
        }


	}
}
