using UnityEngine;


/// <summary>
/// Определяет режим получения и выдержки фотографии
/// </summary>
public enum AN_CameraCaptureType {
	
	/// <summary>
	/// Thumbnail has value 0, so it is the default for an unset field.
	/// </summary>
	Thumbnail,			/// Получает фотографию в превью размерах
	FullSizePhoto		/// Получает фотографию в полном размере
	
}
