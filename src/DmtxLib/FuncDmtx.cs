/*
 * Turns lettered job parameters into a square barcode saved as SVG and reads such a code back.
 * CreateDatamatrixImage gets the text from a model function, so CUTTING_MANAGER_MODEL turns cut
 * file door and step 12 into Fdoor,S12; it then sizes the code from SIDE_MM and the DPI and writes
 * ZXing's SVG markup to the path. ReadDatamatrix renders an SVG to a bitmap, decodes it and
 * returns the text in the same ClassDatamatrixImg holder.
 */
using System;
using System.IO;
using SkiaSharp;
using Svg.Skia;
using ZXing;
using ZXing.Common;

namespace DmtxLib
{
	public class ClassDatamatrixParam
	{
		public char Code;
		public string Value = string.Empty;

		public ClassDatamatrixParam(char f_code)
		{
			Code = f_code;
		}
	}

	public class ClassDatamatrixParams
	{
		public ClassDatamatrixParam CutFile = new ClassDatamatrixParam('F');
		public ClassDatamatrixParam Step = new ClassDatamatrixParam('S');
	}

	public class ClassDatamatrixImg
	{
		public string Code;
	}

	public static class FuncDmtx
	{
		#region Models
		// The cutting manager reads the cut file, then the step: each as its letter and its value, joined by ','
		public static readonly Func<ClassDatamatrixParams, string> CUTTING_MANAGER_MODEL =
			f_params => f_params.CutFile.Code + f_params.CutFile.Value + "," + f_params.Step.Code + f_params.Step.Value;

		// Printed side of the code
		public const double SIDE_MM = 20;
		#endregion

		#region Functions
		public static ClassDatamatrixImg CreateDatamatrixImage(string f_code_type, int f_DPI, ClassDatamatrixParams f_params,
															   Func<ClassDatamatrixParams, string> f_model, string f_save_path)
		{
			ClassDatamatrixImg dmtx_img = new ClassDatamatrixImg() { Code = f_model(f_params) };
			// Millimetres to pixels: at 96 DPI, 20 / 25.4 * 96 = 75.6, rounded to 76 px; at 300
			// DPI the side is 236 px.
			int side_px = (int)Math.Round(SIDE_MM / 25.4 * f_DPI);

			// Only the exact type text "QR CODE" gives a QR code; any other text gives Data
			// Matrix.
			BarcodeWriterSvg writer = new BarcodeWriterSvg()
			{
				Format = f_code_type == "QR CODE" ? BarcodeFormat.QR_CODE : BarcodeFormat.DATA_MATRIX,
				Options = new EncodingOptions() { Width = side_px, Height = side_px, Margin = 1 }
			};
			File.WriteAllText(f_save_path, writer.Write(dmtx_img.Code).Content);

			return dmtx_img;
		}

		public static ClassDatamatrixImg ReadDatamatrix(string f_svg_path)
		{
			using (SKSvg svg = new SKSvg())
			{
				svg.Load(f_svg_path);
				using (SKBitmap bitmap = svg.Picture.ToBitmap(SKColors.White, 10f, 10f, SKColorType.Bgra8888,
															  SKAlphaType.Premul, SKColorSpace.CreateSrgb()))
				{
					RGBLuminanceSource source = new RGBLuminanceSource(bitmap.Bytes, bitmap.Width, bitmap.Height,
																	   RGBLuminanceSource.BitmapFormat.BGRA32);
					Result result = new BarcodeReaderGeneric().Decode(source);
					// ZXing returns null when it finds no code in the bitmap.
					if (result == null)
						throw new InvalidDataException("No code found in " + f_svg_path);

					return new ClassDatamatrixImg() { Code = result.Text };
				}
			}
		}
		#endregion
	}
}
