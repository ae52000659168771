// Stand-in for the devDept Eyeshot library (an internal type of the library, named as its pieces in devDept.Graphics and devDept call it).
internal struct ItemResult
{
}
