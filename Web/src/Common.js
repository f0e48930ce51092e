// Page scripts. Loaded with charset GB2312, so this file stays ASCII: Chinese text is written as \u escapes.
function GetText(url) {
    var request = new XMLHttpRequest();
    request.open("GET", url, false);
    request.send(null);
    return request.responseText;
}

function Login() {
    var name = encodeURIComponent(document.getElementById("txtName").value);
    var pass = encodeURIComponent(document.getElementById("txtPass").value);
    if (GetText("Login.aspx?name=" + name + "&pass=" + pass).indexOf("OK") == 0) {
        location.href = "Index.aspx";
    } else {
        alert("\u767b\u5f55\u5931\u8d25\uff0c\u8bf7\u68c0\u67e5\u7528\u6237\u540d\u548c\u5bc6\u7801\uff01");
    }
}

function CheckName(name) {
    var free = GetText("Register.aspx?regname=" + encodeURIComponent(name)).indexOf("RegOK") == 0;
    document.getElementById("spnName").innerHTML = free ? "\u7528\u6237\u540d\u53ef\u7528" : "\u7528\u6237\u540d\u5df2\u5b58\u5728";
}

function SamePassword() {
    if (document.getElementById("txtPwd").value == document.getElementById("txtRePwd").value) return true;
    alert("\u4e24\u6b21\u8f93\u5165\u7684\u5bc6\u7801\u4e0d\u4e00\u81f4\uff01");
    return false;
}
