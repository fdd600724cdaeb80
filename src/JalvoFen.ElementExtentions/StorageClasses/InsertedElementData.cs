/*
 * Keeps a list of pairs, each a related Revit element and an inserted element, and removes the
 * first pair whose inserted element has a given UniqueId.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace JalvoFen.ElementExtentions.StorageClasses
{
    public class InsertedElementData
    {
        /// <summary>
        /// Public field, so outside code can replace it or set it null; AddItem recreates it and
        /// Delete skips a null list.
        /// </summary>
        public List<InsertedElementDataItem> Items;

        public InsertedElementData()
        {
            Items = new List<InsertedElementDataItem>();
        }


        public InsertedElementDataItem AddItem(Element RelatedElement, Element InsertedElement)
        {
            InsertedElementDataItem it = new InsertedElementDataItem();
            it.RelatedElement = RelatedElement;
            it.InsertedElement = InsertedElement;
            AddItem(it);
            return it;
        }

        public void AddItem(InsertedElementDataItem item)
        {
            if (Items == null)
                Items = new List<InsertedElementDataItem>();
            Items.Add(item);
        }

        public void Delete(Element Inserted)
        {
            if (Items != null)
            {
                foreach (InsertedElementDataItem it in Items)
                {
                    // Matches by UniqueId, so a different Element object for the same model
                    // element still counts.
                    if (it.InsertedElement.UniqueId == Inserted.UniqueId)
                    {
                        Items.Remove(it);
                        // Returning right after Remove matters, because continuing the foreach
                        // over a changed List throws InvalidOperationException; only the first
                        // match is removed.
                        return;
                    }
                }
            }

        }
    }
}
