/*
 * Lazily creates one shared instance whose GenerateCheckCode builds a random string of digits and
 * uppercase letters of the requested length.
 */
using UnityEngine;
using System;


/// <summary>
/// 公共方法类，得到的方法没有固定类型的支持
/// 存在线程安全 未处理
/// Singleton已经处理
/// 在修改数据的时候最好锁定，防止出现异步执行导致的数据写入错误
/// </summary>
public class PublicTool 
{
	//静态变量，类型必须声明为当前文件中的类。
	private static PublicTool instance;


	//考虑到这个类的使用场合，构造函数不需要过多实例化对象
	//#构造方法
	public PublicTool ()
	{
	}

	//返回一个PublicTool类型的对象，供其他类使用
	public static PublicTool GetInstance ()
	{
		if (instance == null) {
			instance = new PublicTool ();
		}
		return instance;
	}



private int rep;

//其他类调用此方法（）返回随机生成的验证码
public string GenerateCheckCode (int codeCount)
{
		string _str = string.Empty;
		// Adding the counter rep gives different seeds even when two calls read the same tick
		// count.
		long num = DateTime.Now.Ticks + rep;
		rep++;
		System.Random rd = new System.Random (((int)(num & 0xffffffffL)) | ((int)(num >> rep)));
		// A codeCount of zero or less returns an empty string.
		for (int i = 0; i < codeCount; i++) {
			char code;
			int _num = rd.Next ();
			// The parity of each draw picks a digit or a letter; for example, 14 gives '4'.
			if (_num % 2 == 0) {
				code = (char)('0' + (char)(_num % 10));
			} else {
				code = (char)('A' + (char)(_num % 26));
			}
			_str += code.ToString ();
		}
		return _str;
	}
	
}
