using System;
using System.Collections.Generic;
using System.Drawing.Design;

namespace Renlabex.Reports.Layout.Objects
{
    /// <summary>
    /// a collection of report layout objects belonging to a page and a parent object
    /// </summary>
    public class ObjectsCollection : System.Collections.IEnumerable
    {
        #region properties and fields

        private ReportPage page;

        private ObjectBase parent;

        internal System.Collections.ArrayList objects;
        #endregion

        #region accessors

        /// <summary>
        /// gets a particular ObjectBase from the collection
        /// </summary>
        /// <param name="x">a 0-based index of the object to get</param>
        /// <returns>the object at the given index</returns>
        public ObjectBase this[int x]
        {
            get
            {
                // Gives null when the element is not an ObjectBase. An index outside 0 to Count -
                // 1 throws ArgumentOutOfRangeException.
                return objects[x] as ObjectBase;
            }
            set
            {
                // Unlike Add, this does not set Page or Parent on the new object.
                objects[x] = value;
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// primary constructor
        /// </summary>
        /// <param name="page">the report page in which the objects are placed</param>
        /// <param name="parent">the parent object of this collection</param>
        public ObjectsCollection(ReportPage page, ObjectBase parent)
        {
            objects = new System.Collections.ArrayList();

            this.page = page;

            this.parent = parent;
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public ObjectsCollection()
        {
            objects = new System.Collections.ArrayList();
        }

        #endregion

        /// <summary>
        /// adds an object to the collection
        /// </summary>
        /// <param name="reportObject">the ReportObject to add</param>
        public void Add(ObjectBase reportObject)
        {
            // A collection made with the default constructor has no page, and its objects keep the
            // page they already have.
            if (page != null)
                reportObject.Page = page;

            // Parent is always overwritten. It becomes null when the collection has no parent.
            reportObject.Parent = parent;

            objects.Add(reportObject);
        }

        /// <summary>
        /// deletes an ReportObject from the collection
        /// </summary>
        /// <param name="reportObject">the reportobject to delete</param>
        public void Remove(ObjectBase reportObject)
        {
            // Removing an object that is not in the list does nothing.
            if (objects.Contains(reportObject))
                objects.Remove(reportObject);
        }

        /// <summary>
        /// Removes all objects from the collection
        /// </summary>
        public void Clear()
        {
            objects.Clear();
        }

        /// <summary>
        /// returns an enumerator over the objects in the collection
        /// </summary>
        /// <returns>the enumerator</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return new ObjectsEnumerator(this);
        }


        /// <summary>
        /// retrieves a section by type
        /// </summary>
        /// <param name="sectionType">the type of report-section to retreive</param>
        /// <returns>the section found</returns>
        public SectionObject GetSection(SectionType sectionType)
        {
            // Gives the first section of the type. It throws rather than returning null, so
            // callers must catch SectionNotFoundException.
            foreach (ObjectBase objectBase in objects)
            {
                // find the section
                if (objectBase is SectionObject)
                {
                    // if it's the right type
                    if (((SectionObject)objectBase).SectionType == sectionType)
                    {
                        // return it
                        return objectBase as SectionObject;
                    }
                }
            }
            // not found
            throw new SectionNotFoundException();
        }

        /// <summary>
        /// retrieves an object from the list by name
        /// </summary>
        /// <param name="name">the name of the required object</param>
        /// <returns>the object; an ObjectNotFoundException is thrown if it wasn't found</returns>
        public ObjectBase ObjectByName(string name)
        {
            // search the list
            foreach (ObjectBase objectBase in objects)
            {
                // An exact, case-sensitive match on top-level objects only. Objects inside
                // sections are not searched, and the first match wins.
                if (objectBase.Name == name)
                    return objectBase;
            }
            // object wasn't found
            throw new ObjectNotFoundException();
        }

        /// <summary>
        /// internal page setter
        /// </summary>
        internal ReportPage Page
        {
            set
            {
                page = value;

                // update all objects with the page
                foreach (ObjectBase obj in AllObjects)
                {
                    obj.Page = value;
                }
            }
        }

        /// <summary>
        /// gets all objects in all sections
        /// </summary>
        public System.Collections.ArrayList AllObjects
        {
            get
            {
                // A new list on every call, so changing it does not change the collection. This
                // local hides the field, which is reached through this.objects.
                System.Collections.ArrayList objects = new System.Collections.ArrayList();
                foreach (ObjectBase objectBase in this.objects)
                {
                    objects.Add(objectBase);
                    if (objectBase is SectionObject)
                    {
                        SectionObject s = objectBase as SectionObject;
                        // Recursing through each section's own AllObjects reaches nested sections
                        // at any depth. A section comes before its children.
                        foreach (ObjectBase obj2 in s.Objects.AllObjects)
                        {
                            objects.Add(obj2);
                        }
                    }
                }

                return objects;
            }
        }
    }
}
