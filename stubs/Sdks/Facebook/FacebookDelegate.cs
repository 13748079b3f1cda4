// Stand-in for the Facebook SDK 6 callback type.
public delegate void FacebookDelegate(FBResult result);
