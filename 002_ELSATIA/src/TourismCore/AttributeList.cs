/*
 * Wraps the shared models list of attributes and answers lookups on it: by id, by a root id plus
 * whatever IsChildOf reports beneath it, and by ordered id extraction. NewGlobalList builds the
 * list sorted by Id, which the merge in ExtractOrderedAttributes relies on, and hands it to each
 * input attribute. Most queries are lazy iterators that rescan models on each enumeration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorleVel.Core.Mobile;

namespace TourismCore {
    public class AttributeList : ModelList<Attribute> {
        public AttributeList(List<Attribute> attributes) : base(attributes) {
        }

        public AttributeList(IEnumerable<Attribute> attributes) : base(attributes.ToList()) {
        }

        public static AttributeList NewGlobalList(IEnumerable<Attribute> attributes) {
            // The list is sorted and complete before the first Initialize call, so every attribute
            // receives the same full, Id-ordered list.
            AttributeList list = new AttributeList(attributes.OrderBy(x => x.Id).ToList());
            foreach (var attribute in attributes) {
                attribute.Initialize(list);
            }
            return list;
        }

        public AttributeList FilterWithRoot(int rootAttributeId) {
            IEnumerable<Attribute> attributes = GetAttributeHierarchy(rootAttributeId);
            return new AttributeList(attributes);
        }

        public IEnumerable<Attribute> GetAttributeHierarchy(int rootAttributeId) {
            // Yields the root plus every attribute whose IsChildOf reports the root, in list
            // order; the root itself need not be present for its children to match.
            foreach (var attribute in models) {
                if (attribute.Id == rootAttributeId || attribute.IsChildOf(rootAttributeId)) {
                    yield return attribute;
                }
            }
        }

        /// <summary>
        /// Yields the root attribute when it has no children, else all its descendants.
        /// </summary>
        public IEnumerable<Attribute> GetAttributeLeaves(int rootAttributeId) {
            // Only the first attribute carrying the root id is used; if none exists, nothing is
            // yielded.
            foreach (var attribute in models) {
                if (attribute.Id == rootAttributeId) {
                    List<Attribute> childAttributes = attribute.FetchChildAttributes();
                    if (childAttributes.Count() == 0) {
                        yield return attribute;
                        break;
                    }
                    foreach (var child in childAttributes) {
                        yield return child;
                    }
                    break;
                }
            }
        }

        public IEnumerable<int> GetAttributeIdHierarchy(int rootAttributeId) {
            IEnumerable<int> ids = GetAttributeHierarchy(rootAttributeId).Select(x => x.Id);
            return ids;
        }

        public IEnumerable<Attribute> GetChildAttributes(int rootAttributeId) {
            // The result includes the root attribute itself, because it reuses
            // GetAttributeHierarchy.
            IEnumerable<Attribute> childAttributes = GetAttributeHierarchy(rootAttributeId);
            return childAttributes;
        }

        public IEnumerable<string> GetChildAttributeTexts(int rootAttributeId) {
            IEnumerable<string> texts = GetChildAttributes(rootAttributeId).Select(x => x.Description);
            return texts;
        }

        /// <summary>
        /// Output follows the order of attributeIds, not of the list: ids with no attribute are
        /// skipped, and a repeated id yields the same attribute again.
        /// </summary>
        public IEnumerable<Attribute> GetAttributes(IEnumerable<int> attributeIds) {
            foreach (var attributeId in attributeIds) {
                foreach (var attribute in models) {
                    if (attribute.Id == attributeId) {
                        yield return attribute;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Merge walk that assumes both models and extractIds ascend by Id; i keeps where the last
        /// search stopped, so models is scanned once overall. Example: models 1,3,5 and ids 3,4,5:
        /// id 3 skips 1 and matches 3 (i=2), id 4 meets 5 and stops unmatched, id 5 then matches at
        /// index 2, giving 3 and 5.
        /// </summary>
        public List<Attribute> ExtractOrderedAttributes(List<int> extractIds) {
            List<Attribute> attributes = new List<Attribute>();
            int i = 0;
            for (int x = 0; x < extractIds.Count(); x++) {
                int id = extractIds.ElementAt(x);
                for (int j = i; j < models.Count; j++) {
                    // i advances only past skipped or matched elements, so the element that ends
                    // the inner loop is checked again for the next id.
                    int testId = models[j].Id;
                    if (testId < id) {
                        i++;
                        continue;
                    }

                    if (testId == id) {                        
                        i++;
                        attributes.Add(models[j]);
                    }
                    break;
                }
            }
            return attributes;
        }

        /// <summary>
        /// Linear scan that returns the first match, or null when the id is absent.
        /// </summary>
        public Attribute GetAttributeById(int attributeId) {
            foreach (var attribute in models) {
                if(attribute.Id == attributeId) {
                    return attribute;
                }
            }

            return null;
        }

        public string GetAttributeText(int attributeId) {
            Attribute attribute = GetAttributeById(attributeId);
            return attribute != null ? attribute.Description : string.Empty;
        }

        public void Order() {
            // Sorts with Attribute's default comparer, not by Id; OrderBy is deferred, so sorting
            // happens only when the result is enumerated.
            var orderedModels = models.OrderBy(x => x);
            UpdateSingleGroup(orderedModels);
        }
    }
}
