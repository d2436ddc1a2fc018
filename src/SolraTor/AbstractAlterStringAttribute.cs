/*
 * Base for attributes placed on fields that turn a field's value into display text.
 */
using System;

namespace SolraTor
{
    [AttributeUsage(AttributeTargets.Field, Inherited = true)]
    public abstract class AbstractAlterStringAttribute : Attribute
    {
        public abstract string GetAlterString(object o);
    }
}
