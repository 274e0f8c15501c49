 /// <summary>
 /// Signature for handlers that take one boolean flag and return nothing.
 /// </summary>
 public delegate void SampleInfoClicked(bool okClick) ; 
