/*
 * Declares an attribute class with no members beyond its constructor.
 */
using System;

[aw]
sealed class TagAttribute : Attribute{
    public TagAttribute() {
    }
}
