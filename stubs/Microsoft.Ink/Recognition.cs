// Stand-in for the Tablet PC ink platform's handwriting and gesture recognition (Microsoft.Ink),
// which can't be had here; written from the project's callers. It answers as a machine with no
// recognizer installed: Recognizers holds none (Count is 0, it enumerates nothing) and
// GetDefaultRecognizer throws, so the code's no-recognizer paths run and recognised texts stay
// empty. No Recognizer, RecognizerContext, RecognitionResult or Gesture is ever made here, and
// InkPicture raises no Gesture event; these types are there for their callers.
using System;
using System.Collections;
using System.ComponentModel;

namespace Microsoft.Ink
{
	public enum ApplicationGesture
	{
		Scratchout,
		Square,
		Circle,
		SemiCircleLeft,
		SemiCircleRight,
		ChevronUp,
		ChevronDown,
		ChevronLeft,
		ChevronRight
	}

	public enum RecognitionConfidence
	{
		Poor
	}

	public enum RecognitionStatus
	{
		NoError
	}

	[Flags]
	public enum RecognizerCapabilities
	{
		FreeInput = 1
	}

	public class Recognizers : IEnumerable
	{
		public int Count
		{
			get { return 0; }
		}

		public IEnumerator GetEnumerator()
		{
			return new Recognizer[0].GetEnumerator();
		}

		public Recognizer GetDefaultRecognizer()
		{
			throw new InvalidOperationException("No recognizer is installed.");
		}

		public Recognizer GetDefaultRecognizer(int languageId)
		{
			throw new InvalidOperationException("No recognizer is installed.");
		}
	}

	public class Recognizer
	{
		private Recognizer() { }

		public string Name { get; }
		public RecognizerCapabilities Capabilities { get; }

		public RecognizerContext CreateRecognizerContext()
		{
			throw new NotSupportedException("Handwriting recognition can't be had here.");
		}
	}

	public class RecognizerContext : IDisposable
	{
		private RecognizerContext() { }

		public Strokes Strokes { get; set; }

		public RecognitionResult Recognize(out RecognitionStatus recognitionStatus)
		{
			throw new NotSupportedException("Handwriting recognition can't be had here.");
		}

		public void EndInkInput() { }

		public void Dispose() { }
	}

	public class RecognitionResult
	{
		private RecognitionResult() { }

		public string TopString { get; }
	}

	public class Gesture
	{
		private Gesture() { }

		public RecognitionConfidence Confidence { get; }
		public ApplicationGesture Id { get; }
	}

	public delegate void InkCollectorGestureEventHandler(object sender, InkCollectorGestureEventArgs e);

	public class InkCollectorGestureEventArgs : CancelEventArgs
	{
		private InkCollectorGestureEventArgs() { }

		public Strokes Strokes { get; }
		public Gesture[] Gestures { get; }
	}
}
