/*
 * Empty marker attribute, allowed only on properties, carrying no data.
 */
using System;
namespace ZalneBex.Core.Attributes;
[AttributeUsage(AttributeTargets.Property)]
public class BoolAsTinyIntAttribute : Attribute { }
