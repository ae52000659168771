/*
 * Compares two int arrays element by element; two nulls count as equal.
 */
using System.Runtime.CompilerServices;
static class ArrayHelper{
    public static bool ArraysEqual(int[] a1, int[] a2){
// One shared reference, including both null, is equal.
if(a1 == a2) {
    return true;
}

if(a1 == null || a2 == null) {
    return false;
}

if(a1.Length != a2.Length) {
    return false;
}

for(int i = 0; i < a1.Length; ++i) {
    if(a1[i] != a2[i]) {
        return false;
    }
}

return true;
    }
}
