// 表单校验函数：ValidRules.xml 生成的 CheckRight() 调用这些函数
function JHshTrim(s)
{
	return s == null ? "" : String(s).replace(/^\s+|\s+$/g, "");
}

function isEmpty(s)
{
	return s == null || s.length == 0;
}

function isWhitespace(s)
{
	return /\s/.test(s);
}

function isnumber(s)
{
	return /^-?\d+(\.\d+)?$/.test(s);
}

function isEmail(s)
{
	return /^[^@\s]+@[^@\s]+\.[^@\s]+$/.test(s);
}

function isCharsInBag(s, bag)
{
	for (var i = 0; i < s.length; i++)
	{
		if (bag.indexOf(s.charAt(i)) == -1)
		{
			return false;
		}
	}
	return true;
}

function Verifyname(s)
{
	return /^[A-Za-z0-9_.\-]+$/.test(s);
}
