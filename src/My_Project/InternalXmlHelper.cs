/*
 * Provides static LINQ to XML helpers. The value and attribute accessors act only on the first
 * element of a sequence. The factories build attributes, and namespace attributes carry their
 * XNamespace as an annotation. RemoveNamespaceAttributes strips declarations carrying that
 * annotation from elements. A declaration is dropped when an in-scope prefix or an already
 * collected declaration has the same namespace. Otherwise it is moved into the caller's shared
 * list, so later elements treat it as already declared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace WpfApplication1.My
{

    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
	internal sealed partial class InternalXmlHelper
	{

        /// <summary>
        /// The private constructor prevents instances; every member is static.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		private InternalXmlHelper()
		{
		}

        public static string get_Value(IEnumerable<XElement> source)
		{
			// Only the first element is read; an empty sequence yields null.
			foreach (XElement current in source)
			{
				return current.Value;
			}
			return null;
		}

        public static void set_Value(IEnumerable<XElement> source, string value)
		{
			// Only the first element is changed; an empty sequence is a no-op.
			foreach (XElement current in source)
			{
				current.Value = value;
				break;
			}
		}

        public static string get_AttributeValue(IEnumerable<XElement> source, XName name)
		{
			foreach (XElement current in source)
			{
				// The explicit string conversion of a missing attribute gives null rather than
				// throwing.
				return (string)current.Attribute(name);
			}
			return null;
		}

        public static void set_AttributeValue(IEnumerable<XElement> source, XName name, string value)
		{
			foreach (XElement current in source)
			{
				// Passing null as value removes the attribute instead of setting it.
				current.SetAttributeValue(name, value);
				break;
			}
		}

        public static string get_AttributeValue(XElement source, XName name)
		{
			return (string)source.Attribute(name);
		}

        public static void set_AttributeValue(XElement source, XName name, string value)
		{
			source.SetAttributeValue(name, value);
		}

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public static XAttribute CreateAttribute(XName name, object value)
		{
            // A null value yields no attribute, and XElement.Add ignores null, so the attribute is
            // then simply omitted.
            if (value == null) {
                return null;
            } else {
                return new XAttribute(name, RuntimeHelpers.GetObjectValue(value));
            }
		}

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public static XAttribute CreateNamespaceAttribute(XName name, XNamespace ns)
		{
			XAttribute xAttribute = new XAttribute(name, ns.NamespaceName);
			// This annotation is what RemoveNamespaceAttributes looks for; declarations without it
			// are never touched.
			xAttribute.AddAnnotation(ns);
			return xAttribute;
		}

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public static object RemoveNamespaceAttributes(string[] inScopePrefixes, XNamespace[] inScopeNs, List<XAttribute> attributes, object obj)
		{
			if (obj != null)
			{
				XElement xElement = obj as XElement;
				// An element is processed at once. Any other sequence is mapped lazily through
				// Select, so its elements are only stripped when the result is enumerated. They
				// share one attributes list in enumeration order. Anything else is returned
				// unchanged.
				if (xElement != null)
				{
					return InternalXmlHelper.RemoveNamespaceAttributes(inScopePrefixes, inScopeNs, attributes, xElement);
				}
				IEnumerable enumerable = obj as IEnumerable;
				if (enumerable != null)
				{
					return enumerable.Cast<object>().Select(new RemoveNamespaceAttributesClosure(inScopePrefixes, inScopeNs, attributes).ProcessObject);
				}
			}
			return obj;
		}

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
		public static XElement RemoveNamespaceAttributes(string[] inScopePrefixes, XNamespace[] inScopeNs, List<XAttribute> attributes, XElement e)
		{
            if (e != null) {
                //'c' is a copy of the next item since some items may get deleted
                XAttribute b = e.FirstAttribute;
                while (b != null) {
                    XAttribute c = b.NextAttribute;

                    // Only namespace declarations are considered; ordinary attributes stay.
                    if (b.IsNamespaceDeclaration) {
                        XNamespace ns = b.Annotation<XNamespace>();
                        string prefix = b.Name.LocalName;
                        if (ns != null) {
                            // The two arrays are parallel, so inScopeNs needs at least as many
                            // entries as inScopePrefixes.
                            if (inScopePrefixes != null && inScopeNs != null) {
                                for (int i = 0; i < inScopePrefixes.Length; i++) {
                                    string p = inScopePrefixes[i];
                                    XNamespace n = inScopeNs[i];
                                    // A matching prefix ends the search whether or not the
                                    // namespace agrees. For example, in-scope wp bound to
                                    // WPNotification removes xmlns:wp with WPNotification, but a
                                    // different namespace under wp stays on the element.
                                    if (prefix.Equals(p)) {
                                        if ((ns == n))
                                            b.Remove();

                                        b = null;
                                        break;
                                    }
                                }
                            }
                            // Reached only when no in-scope prefix matched.
                            if (b != null) {
                                // Check parent attributes for duplicates
                                if (attributes != null) {
                                    for (int i = 0; i < attributes.Count; i++) {
                                        var att = attributes[i];
                                        string attName = att.Name.LocalName;
                                        var attNs = att.Annotation<XNamespace>();
                                        if (attNs != null) {
                                            // Only annotated entries count. The first one with the
                                            // same prefix decides: the declaration is removed if
                                            // the namespaces are equal and kept otherwise.
                                            if (prefix.Equals(attName)) {
                                                if (ns == attNs)
                                                    b.Remove();

                                                b = null;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (b != null) {
                                    // b wasn't null when coming into the for loop, note it was removed and preserve it.
                                    b.Remove();
                                    // Recorded so that a later element with the same prefix and
                                    // namespace has its copy removed rather than collected again.
                                    attributes.Add(b);
                                }
                            }
                        }
                    }
                    // Move to the next iteration
                    b = c;
                }
            }
            return e;
		}

        [global::System.Diagnostics.DebuggerNonUserCode()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        private sealed class RemoveNamespaceAttributesClosure
        {
            /// <summary>
            /// These hold the arguments so that the Select delegate can apply the same in-scope
            /// sets and shared list to every item.
            /// </summary>
            private readonly string[] m_inScopePrefixes;
            private readonly XNamespace[] m_inScopeNs;
            private readonly List<XAttribute> m_attributes;

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal RemoveNamespaceAttributesClosure(string[] inScopePrefixes, XNamespace[] inScopeNs, List<XAttribute> attributes)
            {
                m_inScopePrefixes = inScopePrefixes;
                m_inScopeNs = inScopeNs;
                m_attributes = attributes;
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal XElement ProcessXElement(XElement elem)
            {
                return InternalXmlHelper.RemoveNamespaceAttributes(m_inScopePrefixes, m_inScopeNs, m_attributes, elem);
            }

            [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
            internal object ProcessObject(object obj)
            {
                // Non-element items, such as text or attributes, pass through unchanged.
                XElement elem = obj as XElement;
                if (elem != null) {
                    return InternalXmlHelper.RemoveNamespaceAttributes(m_inScopePrefixes, m_inScopeNs, m_attributes, elem);
                } else {
                    return obj;
                }
            }
        }

	}

}
