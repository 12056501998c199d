/*
 * Keeps a fixed number of integer slots, each either Undefined or an index into an attached
 * ImageSet, and turns slots into Image objects on request. The indexer setter and the ImageSet
 * setter raise PropertyChange only when a value really changes. The event carries the slot number
 * for a slot change, or Undefined when the image set is swapped. The image set is not serialized,
 * so a deserialized collection returns no images until ImageSet is assigned again. Equality and
 * hashing look only at the slot values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace UIComponents {
	// ImageItemCollection identifies an image set and a set of indices into it.
	// An ImageItemCollection is empty when all indices in the indices array
	// have the value Undefined.
	[Serializable]
	public class ImageItemCollection {
		public const int Undefined = -1;

		[NonSerialized]
		private ImageSet imageSet;
		private int[] indices;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ImageItemCollection(int numImages) {
			// Sizes of zero or less are rejected, and the length never changes afterwards because
			// indices is never reallocated.
			if (numImages <= 0) {
				throw new ArgumentException((string)ResourceAccess.Localizer.Get(896));
			}
			indices = new int[numImages];
			// Every slot starts Undefined, so a new collection reports IsEmpty as true.
			for (int i = 0; i < numImages; i++) {
				indices[i] = Undefined;
			}
		}

		[Browsable(false)]
		public int this[int index] {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				if (index < 0 || index >= indices.Length) {
					throw new IndexOutOfRangeException("Index (" + index + ") must be >= 0 and must be < Count.");
				}
				return indices[index];
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Any int may be stored, including values past the end of the image set; whether a
				// slot resolves is checked only when it is read, through IsImage.
				if (index >= 0) {
					if (index < indices.Length) {
						// Writing the value a slot already holds raises no event.
						if (indices[index] != value) {
							indices[index] = value;
							OnPropertyChange(index);
						}
						return;
					}
				}
				throw new IndexOutOfRangeException("Index (" + index + ") must be >= 0 and must be < Count.");
			}
		}

		[Category("Images")]
		[Description("ImageSet containing referenced images")]
		public ImageSet ImageSet {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return imageSet;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (imageSet != value) {
					imageSet = value;
					// Passing Undefined as the index tells handlers the whole set changed, so
					// their IsImageSet reads true.
					OnPropertyChange(Undefined);
					return;
				}
			}
		}

		[Browsable(false)]
		public bool IsEmpty {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				for (int i = 0; i < indices.Length; i++) {
					if (indices[i] != Undefined) {
						return false;
					}
				}
				return true;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDefined(int index) {
			return (index >= 0 && index < Count) && indices[index] != Undefined;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsImage(int index) {
			if (index < 0 || index >= Count || indices[index] == Undefined) {
				return false;
			}
			// A defined slot resolves only while an image set is attached and the slot is below
			// its Count; for example, a value of 5 in a five-image set returns false.
			if (imageSet != null) {
				return indices[index] < imageSet.Count;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Image Image(int index) {
			// A slot number outside the collection throws, while a valid slot that does not
			// resolve returns null.
			if (index < 0 || index >= Count) {
				throw new IndexOutOfRangeException("Index must be >= 0 and must be < Count.");
			}
			if (IsImage(index)) {
				return imageSet.Images[indices[index]];
			}
			return null;
		}

		public event EventHandler PropertyChange;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj) {
			if (obj == this) {
				return true;
			}
			// Two collections with equal slots but different image sets compare equal, which
			// matches GetHashCode.
			if (obj is ImageItemCollection ix) {
				ImageItemCollection that = obj as ImageItemCollection;
				if (Count != that.Count) {
					return false;
				}
				for (int i = 0; i < Count; i++) {
					if (indices[i] != that.indices[i]) {
						return false;
					}
				}
				return true;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode() {
			// For slots {-1, 2} the hash is 17*31-1 = 526, then 526*31+2 = 16308.
			int hash = 17;
			unchecked {
				for (int i = 0; i < indices.Length; i++) {
					hash = hash * 31 + indices[i];
				}
			}
			return hash;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void OnPropertyChange(int index) {
			if (PropertyChange != null) {
				PropertyChange(this, new PropertyChangeEventArgs(index));
			}
		}

		[Browsable(false)]
		public bool IsSynchronized {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return false;
			}
		}

		[Browsable(false)]
		public int Count {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return indices.Length;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyTo(Array array, int index) {
			// Raw slot values are copied, including Undefined entries.
			indices.CopyTo(array, index);
		}

		[Browsable(false)]
		public object SyncRoot {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// The internal slot array itself is returned as the lock object.
				return indices;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator GetEnumerator() {
			return indices.GetEnumerator();
		}

		public class PropertyChangeEventArgs : EventArgs {
			private readonly int index;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PropertyChangeEventArgs(int index) {
				this.index = index;
			}

			public int Index {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return index;
				}
			}
			public bool IsImageIndex {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					// Any index other than Undefined counts as a slot change.
					return index != ImageItemCollection.Undefined;
				}
			}

			public bool IsImageSet {
				[MethodImpl(MethodImplOptions.NoInlining)]
				get {
					return !IsImageIndex;
				}
			}
		}
	}
}
